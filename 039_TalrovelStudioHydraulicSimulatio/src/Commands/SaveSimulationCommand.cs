/*
 * Saves the current simulation model to a .dcs file. GetUserInput asks for the target in a save
 * dialog and keeps the path in _filename. ExecuteNonInteractive then writes the model of the view
 * model's simulation core to that path through the persistor.
 */
using Talrovel.Core.Simulation.Contracts.Model;
using Talrovel.Core.Simulation.UI;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Simulation.Commands.Adapters;
using Microsoft.Win32;

namespace Talrovel.Studio.Hydraulic.Simulation.Commands
{
    [CommandRegistration("SaveSimulation", CommandAdapterType = typeof(IsSimulationAdapter))]
    class SaveSimulationCommand : StudioCommand
    {
        private readonly SimulationViewModel _simulationViewModel;

        private string _filename;
        
        public SaveSimulationCommand(SimulationViewModel simulationViewModel)
        {
            IsExecutedAsync = false;
            _simulationViewModel = simulationViewModel;
        }

        public override void ExecuteNonInteractive()
        {
            // This needs _filename from a successful GetUserInput call.
            SimulationModelPersistor.Save(_simulationViewModel.SimulationCore.GetModel(), _filename);
        }

        public override bool GetUserInput()
        {
            var saveFileDialog = new SaveFileDialog { Filter = "Simulations Datei (*.dcs)|*.dcs" };

            // A cancelled dialog returns false or null, and both end the command without saving.
            if (saveFileDialog.ShowDialog() != true)
            {
                return false;
            }

            _filename = saveFileDialog.FileName;

            return true;
        }
    }
}
