/*
 * Routes the StartSimulation command to the simulate command of the injected SimulationViewModel,
 * and IsSimulationAdapter enables it.
 */
using Talrovel.Core.Simulation.UI;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Simulation.Commands.Adapters;

namespace Talrovel.Studio.Hydraulic.Simulation.Commands
{
    [CommandRegistration("StartSimulation", CommandAdapterType = typeof(IsSimulationAdapter))]
    class StartSimulationCommand : StudioCommand
    {
        private readonly SimulationViewModel _simulationViewModel;
        
        public StartSimulationCommand(SimulationViewModel simulationViewModel)
        {
            IsExecutedAsync = false;
            _simulationViewModel = simulationViewModel;
        }

        public override void ExecuteNonInteractive()
        {
            
        }

        public override bool GetUserInput()
        {
            // The simulation runs here with a null parameter. ExecuteNonInteractive is empty.
            _simulationViewModel.SimulateCommand.Execute(null);

            return true;
        }
    }
}
