/*
 * Routes the ResetSimulation command to the reset command of the injected SimulationViewModel, and
 * IsSimulationAdapter enables it.
 */
using Talrovel.Core.Simulation.UI;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Simulation.Commands.Adapters;

namespace Talrovel.Studio.Hydraulic.Simulation.Commands
{
    [CommandRegistration("ResetSimulation", CommandAdapterType = typeof(IsSimulationAdapter))]
    class ResetSimulationCommand : StudioCommand
    {
        private readonly SimulationViewModel _simulationViewModel;
        
        public ResetSimulationCommand(SimulationViewModel simulationViewModel)
        {
            IsExecutedAsync = false;
            _simulationViewModel = simulationViewModel;
        }

        public override void ExecuteNonInteractive()
        {
            
        }

        public override bool GetUserInput()
        {
            // The reset runs during input with a null parameter. Nothing remains for
            // ExecuteNonInteractive.
            _simulationViewModel.ResetSimulationCommand.Execute(null);

            return true;
        }
    }
}
