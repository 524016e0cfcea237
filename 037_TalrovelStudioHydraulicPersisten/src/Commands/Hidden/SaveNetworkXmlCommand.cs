/*
 * Saves the current network to a ".network" file chosen in a save dialog. GetUserInput keeps the
 * confirmed path in _filename. ExecuteNonInteractive writes the network with its captured
 * components, together with the latest applicable Teilstrecken Merkmale. A missing path makes
 * execution do nothing.
 */
using Talrovel.Core.Hydraulic.Persistence.Network;
using Talrovel.Studio.Engine.CommandModel;
using System.Linq;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Microsoft.Win32;

namespace Talrovel.Studio.Hydraulic.Persistence.Commands.Hidden
{
    [CommandRegistration("SaveNetworkXml", Hidden = true)]
    internal class SaveNetworkXmlCommand : StudioCommand
    {
        private readonly INetzwerkErfassungsController _netzwerkErfassungsController;
        private readonly IBerechnungsControllerExtensions _berechnungsControllerExtensions;
        private readonly NetworkXmlSerializer _networkXmlSerializer;
        private string _filename;

        public SaveNetworkXmlCommand(INetzwerkErfassungsController netzwerkErfassungsController, IBerechnungsControllerExtensions berechnungsControllerExtensions, NetworkXmlSerializer networkXmlSerializer)
        {
            _netzwerkErfassungsController = netzwerkErfassungsController;
            _berechnungsControllerExtensions = berechnungsControllerExtensions;
            _networkXmlSerializer = networkXmlSerializer;
        }

        public override void ExecuteNonInteractive()
        {
            if (!string.IsNullOrEmpty(_filename))
            {
                // Only the values of the Merkmale dictionary are written, as an array. Its keys
                // are dropped, and the order is whatever order the dictionary enumerates in.
                _networkXmlSerializer.SaveNetwork(
                    _netzwerkErfassungsController.GetNetzwerkMitErfasstenBauteilen(),
                    _berechnungsControllerExtensions.GetZuletztGeltendeTeilstreckenMerkmale().Values.ToArray(),
                    _filename);
            }
        }

        public override bool GetUserInput()
        {
            var dlg = new SaveFileDialog
            {
                Title = "Netzwerk speichern",
                Filter = "Netzwerk Datei (*.network)|*.network"
            };
            // Cancelling or closing the dialog yields false or null; _filename is left unchanged
            // and the command is cancelled.
            if (dlg.ShowDialog() == true)
            {
                _filename = dlg.FileName;
                return true;
            }
            return false;
        }
    }
}
