/*
 * Routes the SimulationGlobalValveAdjustment command to the global valve adjustment command of the
 * injected SimulationViewModel.
 */
using Talrovel.Core.Simulation.UI;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Simulation.Commands.Adapters;

namespace Talrovel.Studio.Hydraulic.Simulation.Commands
{
    [CommandRegistration("SimulationGlobalValveAdjustment", CommandAdapterType = typeof(IsSimulationAdapter))]
    class GlobalValveAdjustmentCommand : StudioCommand
    {
        private readonly SimulationViewModel _simulationViewModel;
        
        public GlobalValveAdjustmentCommand(SimulationViewModel simulationViewModel)
        {
            IsExecutedAsync = false;
            _simulationViewModel = simulationViewModel;
        }

        public override void ExecuteNonInteractive()
        {
            
        }

        public override bool GetUserInput()
        {
            // The work runs here with a null parameter, so the empty ExecuteNonInteractive adds
            // nothing and the method always reports success.
            _simulationViewModel.GlobalValveAdjustmentCommand.Execute(null);

            return true;
        }
    }
}
