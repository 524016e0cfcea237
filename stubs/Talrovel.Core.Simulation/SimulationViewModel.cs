// Stand-in for the simulation core's view model (Talrovel.Core.Simulation.UI): the simulation views bind to it and
// the simulation commands run its commands. Plain stand-in: called members only.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Talrovel.Core.Material.Contracts;
using Talrovel.Core.Simulation.Messages;
using Talrovel.Core.Simulation.Network;
using Talrovel.Core.Simulation.Symbols;

namespace Talrovel.Core.Simulation.UI
{
	public partial class SimulationViewModel : INotifyPropertyChanged
	{
		public SimulationViewModel(SimulationCore simulationCore, IMaterialRepository materialRepository)
		{
			SimulationCore = simulationCore;
			SimulateCommand = new Command(() => SimulationCore.Simulation());
			ResetSimulationCommand = new Command(() => SimulationCore.Reset());
			FullFlushCommand = new Command(() => SimulationCore.FullFlush());
			StopFlushingCommand = new Command(() => SimulationCore.StopFlushing());
			GlobalValveAdjustmentCommand = new Command(() => SimulationCore.GlobalValveAdjustment());
			EditProjectSettingsCommand = new Command(() => { });
			ShowDifferentAdjustmentsCommand = new Command(() => { });
			ShowProjectStatisticCommand = new Command(() => { });
		}

		public SimulationCore SimulationCore { get; }

		public event PropertyChangedEventHandler PropertyChanged;
		public event EventHandler<SimulationObject> SimulationRootChanged;

		public ICommand SimulateCommand { get; }
		public ICommand ResetSimulationCommand { get; }
		public ICommand FullFlushCommand { get; }
		public ICommand StopFlushingCommand { get; }
		public ICommand GlobalValveAdjustmentCommand { get; }
		public ICommand EditProjectSettingsCommand { get; }
		public ICommand ShowDifferentAdjustmentsCommand { get; }
		public ICommand ShowProjectStatisticCommand { get; }

		public IEnumerable<SimulationMessage> Messages => Enumerable.Empty<SimulationMessage>();

		public bool Disinfect { get; set; }
		public Boiler SelectedBoiler { get; set; }
		public Pump SelectedPump { get; set; }
		public Valve SelectedValve { get; set; }
		public Splitter SelectedSplitter { get; set; }
		public FlushingValve SelectedFlushingValve { get; set; }
		public Flowpath SelectedFlowpath { get; set; }
		public SimulationObject SelectedSimulationRootObject { get; set; }
		public IEnumerable<string> SectionIdsRootObject { get; set; }

		public void SelectObject(object simulationObject)
		{
		}

		public void SetCadSelectedHandle(string handle)
		{
		}

		public void SetCadSelectedFlowPathId(string flowpathId)
		{
		}

		private sealed class Command : ICommand
		{
			private readonly Action _execute;

			public Command(Action execute) => _execute = execute;

			public event EventHandler CanExecuteChanged { add { } remove { } }

			public bool CanExecute(object parameter) => true;

			public void Execute(object parameter) => _execute();
		}
	}
}

namespace Talrovel.Core.Simulation.UI.ViewModels
{
	internal static class NamespaceAnchor
	{
	}
}
