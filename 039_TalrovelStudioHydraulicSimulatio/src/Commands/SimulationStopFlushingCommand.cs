/*
 * Routes the SimulationStopFlushing command to the stop-flushing command of the injected
 * SimulationViewModel.
 */
using Talrovel.Core.Simulation.UI;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Simulation.Commands.Adapters;

namespace Talrovel.Studio.Hydraulic.Simulation.Commands
{
    /// <summary>
    /// The registration sets no CommandAdapterType.
    /// </summary>
    [CommandRegistration("SimulationStopFlushing")]
    class SimulationStopFlushingCommand : StudioCommand
    {
        private readonly SimulationViewModel _simulationViewModel;
        
        public SimulationStopFlushingCommand(SimulationViewModel simulationViewModel)
        {
            IsExecutedAsync = false;
            _simulationViewModel = simulationViewModel;
        }

        public override void ExecuteNonInteractive()
        {
            
        }

        public override bool GetUserInput()
        {
            // Runs with a null parameter during input, so ExecuteNonInteractive has nothing to do.
            _simulationViewModel.StopFlushingCommand.Execute(null);

            return true;
        }
    }
}
