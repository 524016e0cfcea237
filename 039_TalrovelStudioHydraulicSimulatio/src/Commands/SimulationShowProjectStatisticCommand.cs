/*
 * Routes the SimulationShowProjectStatistic command to the project-statistic command of the
 * injected SimulationViewModel, and IsSimulationAdapter enables it.
 */
using Talrovel.Core.Simulation.UI;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Simulation.Commands.Adapters;

namespace Talrovel.Studio.Hydraulic.Simulation.Commands
{
    [CommandRegistration("SimulationShowProjectStatistic", CommandAdapterType = typeof(IsSimulationAdapter))]
    class SimulationShowProjectStatisticCommand : StudioCommand
    {
        private readonly SimulationViewModel _simulationViewModel;
        
        public SimulationShowProjectStatisticCommand(SimulationViewModel simulationViewModel)
        {
            IsExecutedAsync = false;
            _simulationViewModel = simulationViewModel;
        }

        public override void ExecuteNonInteractive()
        {
            
        }

        public override bool GetUserInput()
        {
            // The statistic command runs here with a null parameter, and the method then always
            // returns true.
            _simulationViewModel.ShowProjectStatisticCommand.Execute(null);

            return true;
        }
    }
}
