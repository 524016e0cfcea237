/*
 * Loads a network from a ".network" file into the Netzwerk of the capture controller. GetUserInput
 * asks for the file and keeps its path in _filename. ExecuteNonInteractive then reads that file,
 * tagging the load with the active Gewerk's id, and hands the resulting Teilstrecken to the
 * calculation controller. The two steps share only _filename, so execution without a prior
 * confirmed dialog does nothing.
 */
using Talrovel.Core.Hydraulic.Persistence.Network;
using Talrovel.Studio.Engine.CommandModel;
using System.Linq;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;
using Talrovel.Studio.Hydraulic.Shared.Services;
using Microsoft.Win32;

namespace Talrovel.Studio.Hydraulic.Persistence.Commands.Hidden
{
    [CommandRegistration("LoadNetworkXml", Hidden = true)]
    internal class LoadNetworkXmlCommand : StudioCommand
    {
        private readonly INetzwerkErfassungsController _netzwerkErfassungsController;
        private readonly IBerechnungsControllerExtensions _berechnungsControllerExtensions;
        private readonly IGewerkController _gewerkController;
        private readonly NetworkXmlSerializer _networkXmlSerializer;
        private string _filename;

        public LoadNetworkXmlCommand(INetzwerkErfassungsController netzwerkErfassungsController, IBerechnungsControllerExtensions berechnungsControllerExtensions, IGewerkController gewerkController, NetworkXmlSerializer networkXmlSerializer)
        {
            _netzwerkErfassungsController = netzwerkErfassungsController;
            _berechnungsControllerExtensions = berechnungsControllerExtensions;
            _gewerkController = gewerkController;
            _networkXmlSerializer = networkXmlSerializer;
        }

        public override void ExecuteNonInteractive()
        {
            // An empty or null path, as left when no file was confirmed, makes execution a no-op.
            if (!string.IsNullOrEmpty(_filename))
            {
                var netzwerk = _netzwerkErfassungsController.Netzwerk;
                var teilstrecken = _networkXmlSerializer.LoadNetwork(_filename, netzwerk, _gewerkController.AktivesGewerk.Id);
                if (teilstrecken != null)
                {
                    // Teilstrecken are keyed by TeilstreckenId. Two with the same id make
                    // ToDictionary throw ArgumentException, and then nothing is passed on.
                    _berechnungsControllerExtensions.SetEingabenModell(teilstrecken.ToDictionary(t => t.TeilstreckenId, t => t));
                }
            }
        }

        public override bool GetUserInput()
        {
            var dlg = new OpenFileDialog
            {
                Title = "Netzwerk laden",
                Filter = "Netzwerk Datei (*.network)|*.network"
            };
            // ShowDialog returns a nullable bool, so comparing it with true treats both a cancel
            // and a null result as no input.
            if (dlg.ShowDialog() == true)
            {
                _filename = dlg.FileName;
                return true;
            }
            return false;
        }
    }
}
