/*
 * Routes the SimulationFullFlushing command to the full-flush command of the injected
 * SimulationViewModel, and IsSimulationAdapter enables it.
 */
using Talrovel.Core.Simulation.UI;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Simulation.Commands.Adapters;

namespace Talrovel.Studio.Hydraulic.Simulation.Commands
{
    [CommandRegistration("SimulationFullFlushing", CommandAdapterType = typeof(IsSimulationAdapter))]
    class SimulationFullFlushingCommand : StudioCommand
    {
        private readonly SimulationViewModel _simulationViewModel;
        
        public SimulationFullFlushingCommand(SimulationViewModel simulationViewModel)
        {
            IsExecutedAsync = false;
            _simulationViewModel = simulationViewModel;
        }

        public override void ExecuteNonInteractive()
        {
            
        }

        public override bool GetUserInput()
        {
            // Flushing starts here with a null parameter. ExecuteNonInteractive stays empty.
            _simulationViewModel.FullFlushCommand.Execute(null);

            return true;
        }
    }
}
