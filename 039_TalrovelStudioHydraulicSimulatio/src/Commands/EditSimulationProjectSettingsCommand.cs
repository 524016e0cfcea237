/*
 * Routes the EditSimulationProjectSettings command to the project-settings command of the injected
 * SimulationViewModel, and IsSimulationAdapter enables it.
 */
using Talrovel.Core.Simulation.UI;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Simulation.Commands.Adapters;

namespace Talrovel.Studio.Hydraulic.Simulation.Commands
{
    [CommandRegistration("EditSimulationProjectSettings", CommandAdapterType = typeof(IsSimulationAdapter))]
    class EditSimulationProjectSettingsCommand : StudioCommand
    {
        private readonly SimulationViewModel _simulationViewModel;
        
        public EditSimulationProjectSettingsCommand(SimulationViewModel simulationViewModel)
        {
            IsExecutedAsync = false;
            _simulationViewModel = simulationViewModel;
        }

        public override void ExecuteNonInteractive()
        {
            
        }

        public override bool GetUserInput()
        {
            // The view-model command runs inside GetUserInput with a null parameter. Returning
            // true lets the command continue, but ExecuteNonInteractive has nothing left to do.
            _simulationViewModel.EditProjectSettingsCommand.Execute(null);

            return true;
        }
    }
}
