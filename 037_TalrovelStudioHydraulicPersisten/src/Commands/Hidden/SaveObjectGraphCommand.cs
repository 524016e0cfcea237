/*
 * Writes a GraphViz ".dot" file describing an ErgebnisModell built from the last captured network,
 * the last calculated Teilstrecken model and the last design result. GetUserInput configures the
 * injected file dialog and shows it. ExecuteNonInteractive reads the chosen path back from that
 * same dialog instance, so the dialog must have been confirmed first.
 */
using Talrovel.Common.WPF.Dialogs;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.PinkPersistence.Utils;
using Talrovel.Studio.CadApi.Commands;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.CommandModel.Adapter;
using Talrovel.Studio.Hydraulic.Shared.Contracts;
using Talrovel.Studio.Hydraulic.Shared.Services;

namespace Talrovel.Studio.Hydraulic.Persistence.Commands.Hidden
{
    [CommandRegistration("SaveObjectGraphCommand", Hidden = true, CommandAdapterType = typeof(DocumentIsOpenAdapter))]
    internal class SaveObjectGraphCommand : CadApiCommand
    {
        private readonly INetzwerkErfassungsController _netzwerkErfassungsController;
        private readonly IBerechnungsControllerExtensions _berechnungsController;
        private readonly ITalrovelFileDialog _talrovelFileDialog;
        private readonly IPinkExportUtils _pinkExportUtils;

        public SaveObjectGraphCommand(
            ITalrovelFileDialog talrovelFileDialog,
            IPinkExportUtils pinkExportUtils,
            INetzwerkErfassungsController netzwerkErfassungsController,
            IBerechnungsControllerExtensions berechnungsController)
        {
            _talrovelFileDialog = talrovelFileDialog;
            _pinkExportUtils = pinkExportUtils;

            _netzwerkErfassungsController = netzwerkErfassungsController;
            _berechnungsController = berechnungsController;
        }

        public override void ExecuteNonInteractive()
        {
            var modell = new ErgebnisModell
            {
                NetzwerkModell = _netzwerkErfassungsController.TryGetZuletztErfasstesNetzwerk(),
                TeilstreckenModell = _berechnungsController.TryGetZuletztBerechnetesTeilstreckenModell(true),
                AuslegungsErgebnis = ((IBerechnungsController)_berechnungsController).TryGetZuletztBerechnetesAuslegungsErgebnis(),
            };
            // The model is saved under the map name "ErgebnisModel" to the path the save dialog
            // returned.
            _pinkExportUtils.SaveGraphViz(modell, _talrovelFileDialog.FileName, "ErgebnisModel");
        }

        public override bool GetUserInput()
        {
            if (!base.GetUserInput())
            {
                return false;
            }
            _talrovelFileDialog.Title = "Graph speichern";
            _talrovelFileDialog.InitialDirectory = @"C:\temp";
            _talrovelFileDialog.Filter = "GraphViz (.dot)|*.dot";
            // Only an explicit true from the save dialog lets the command continue; false or null
            // cancels it.
            return _talrovelFileDialog.ShowSaveFileDialog() == true;
        }
    }
}
