/*
 * Turns the current pipe-network design result into a simulation model and runs it. Execute awaits
 * the result from the calculation controller and converts it using the drinking-water sizing
 * options. It then sets the model on the view model's simulation core, simulates, and preselects
 * the first boiler with that boiler's first pump and valve. All of this happens inside a block
 * that disables background tasks.
 */
using System.Linq;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options;
using Talrovel.Core.Hydraulic.Trinkwasser.Simulation;
using Talrovel.Core.Simulation.Contracts.Model;
using Talrovel.Core.Simulation.UI;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.Services.Application;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Microsoft.Practices.ObjectBuilder2;

namespace Talrovel.Studio.Hydraulic.Simulation.Commands
{
    [CommandRegistration("SimulatePipeNetwork2")]
    class SimuliereRohrnetzCommand2 : StudioCommand
    {
        private readonly ErgebnisModelToSimulationModelConverter _ergebnisModelToSimulationModelConverter;
        private readonly SimulationViewModel _simulationViewModel;
        private readonly IApplicationController _applicationController;
        private readonly IBerechnungsController _berechnungsController;

        public SimuliereRohrnetzCommand2(IBerechnungsController berechnungsController, ErgebnisModelToSimulationModelConverter ergebnisModelToSimulationModelConverter, SimulationViewModel simulationViewModel, IApplicationController applicationController)
        {
            _berechnungsController = berechnungsController;
            _ergebnisModelToSimulationModelConverter = ergebnisModelToSimulationModelConverter;
            _simulationViewModel = simulationViewModel;
            _applicationController = applicationController;
            ShowProgressIndicator = false;
        }

        /// <summary>
        /// With async void, control returns to the caller at the first await. An exception thrown
        /// after that point, such as the one below, is raised on the captured context and not
        /// returned to the caller.
        /// </summary>
        public override async void Execute(object parameter)
        {
            base.Execute(parameter);

            // The block is disposed when the using ends, which is after the awaited work or on an
            // exception. The disabled span therefore covers conversion and simulation.
            using(_applicationController.CreateBackgroundTasksDisabledBlock())
            {
                var rohrnetzErgebnis = await _berechnungsController.GetAuslegungsErgebnisAsync() as ITrinkwasserAuslegungsErgebnis;

                // The as-cast gives null both for a null result and for any result that is not a
                // drinking-water design result, and both cases stop with the exception.
                if (rohrnetzErgebnis == null)
                {
                    throw new System.NotImplementedException("Derzeit wird nur die Simulation des Trinkwasser-Ergebnisses unterstützt.");
                }

                // This is a direct cast, so options of another type throw InvalidCastException.
                var options = (ImTrinkwasserOptionen) _berechnungsController.Options;

                var simulationModel = _ergebnisModelToSimulationModelConverter.GetSimulationModel(rohrnetzErgebnis, options.TrinkwasserDimensionierungsOptionen);

                _simulationViewModel.SimulationCore.SetModel(simulationModel);
                _simulationViewModel.SimulationCore.Simulation();
                _simulationViewModel.SelectedBoiler = _simulationViewModel.SimulationCore.Boilers.FirstOrDefault();

                // Pump and valve are left as they were when the model has no boiler.
                if (_simulationViewModel.SelectedBoiler != null)
                {
                    _simulationViewModel.SelectedPump = _simulationViewModel.SelectedBoiler.Pumps.FirstOrDefault();
                    _simulationViewModel.SelectedValve = _simulationViewModel.SelectedBoiler.Valves.FirstOrDefault();
                }
            }
        }

        public override void ExecuteNonInteractive()
        {
        }
    }
}
