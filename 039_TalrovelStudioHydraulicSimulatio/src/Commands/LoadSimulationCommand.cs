/*
 * Loads a saved simulation from a .dcs file and runs it. GetUserInput asks for the file in an open
 * dialog and keeps the path in _filename. ExecuteNonInteractive then reads the model from that
 * path, sets it on the view model's simulation core, simulates, and selects the first boiler.
 */
using System.Linq;
using Talrovel.Core.Simulation.Contracts.Model;
using Talrovel.Core.Simulation.UI;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Simulation.Commands.Adapters;
using Microsoft.Win32;

namespace Talrovel.Studio.Hydraulic.Simulation.Commands
{
    [CommandRegistration("LoadSimulation", CommandAdapterType = typeof(IsSimulationAdapter))]
    class LoadSimulationCommand : StudioCommand
    {
        private readonly SimulationViewModel _simulationViewModel;

        private string _filename;
        
        public LoadSimulationCommand(SimulationViewModel simulationViewModel)
        {
            IsExecutedAsync = false;
            _simulationViewModel = simulationViewModel;
        }

        public override void ExecuteNonInteractive()
        {
            // This relies on GetUserInput having succeeded first, because _filename is set only
            // there.
            var dcs = SimulationModelPersistor.Load(_filename); 

            _simulationViewModel.SimulationCore.SetModel(dcs);
            _simulationViewModel.SimulationCore.Simulation();
            // FirstOrDefault leaves SelectedBoiler null when the loaded model has no boilers.
            _simulationViewModel.SelectedBoiler = _simulationViewModel.SimulationCore.Boilers.FirstOrDefault();
        }

        public override bool GetUserInput()
        {
            var loadFileDialog = new OpenFileDialog { Filter = "Simulations Datei (*.dcs)|*.dcs" };

            // ShowDialog yields a nullable bool, so both cancel (false) and null stop the command.
            if (loadFileDialog.ShowDialog() != true)
            {
                return false;
            }

            _filename = loadFileDialog.FileName;

            return true;
        }
    }
}
