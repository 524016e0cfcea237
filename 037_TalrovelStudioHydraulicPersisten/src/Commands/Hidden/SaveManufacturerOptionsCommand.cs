/*
 * Writes the current manufacturer options to an XML file on the user's desktop. GetUserInput first
 * resolves a ProduktVerfügbarkeitValidierungsService from the open document's container for the
 * active Gewerk, and cancels with a notice if that fails. ExecuteNonInteractive relies on that
 * stored service, so it must run only after a successful GetUserInput. Execution requires a
 * manufacturer id, removes unavailable product sequences from the options, picks a map name by the
 * options' type and saves them.
 */
using System;
using System.IO;
using Microsoft.Practices.Unity;
using Talrovel.Common.Exceptions;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.Heizung.Optionen;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Persistence;
using Talrovel.Core.Hydraulic.Services;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;
using Talrovel.Core.PinkPersistence.Utils;
using Talrovel.Studio.CadApi.Commands;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.CommandModel.Adapter;
using Talrovel.Studio.Hydraulic.Persistence.Services;
using Talrovel.Studio.Hydraulic.Shared.Extensions;
using Talrovel.Studio.Hydraulic.Shared.Gewerke;

namespace Talrovel.Studio.Hydraulic.Persistence.Commands.Hidden
{
    [CommandRegistration("SaveManufacturerOptions", Hidden = true, CommandAdapterType = typeof(DocumentIsOpenAdapter))]
    internal class SaveManufacturerOptionsCommand : CadApiCommand
    {
        private readonly IDefaultHydraulicOptionen _optionen;
        private readonly IPinkExportUtils _pinkExportUtils;
        private readonly IGewerkController _gewerkController;
        private readonly IMessageBox _messageBox;
        
        private ProduktVerfügbarkeitValidierungsService _produktVerfügbarkeitValidierungsService;

        public SaveManufacturerOptionsCommand(
            IDefaultHydraulicOptionen optionen,
            IPinkExportUtils pinkExportUtils,
            IGewerkController gewerkController,
            IMessageBox messageBox)
        {
            _optionen = optionen;
            _pinkExportUtils = pinkExportUtils;
            _gewerkController = gewerkController;
            _messageBox = messageBox;
        }

        public override bool GetUserInput()
        {
            var aktivesGewerk = _gewerkController.AktivesGewerk;
            try
            {

                var gewerkContainer = this.CadDocument.EngineDocument.GetGewerkContainer(aktivesGewerk);
                // The service is stored for ExecuteNonInteractive; it stays null if resolution
                // throws, which is why the catch cancels the command.
                _produktVerfügbarkeitValidierungsService = gewerkContainer.Resolve<ProduktVerfügbarkeitValidierungsService>();
            }
            catch (Exception)
            {
                // Any exception while getting the container or resolving the service is reported
                // as the Gewerk not being supported, and the command stops.
                _messageBox.Show($"Command 'SaveManufacturerOptions' wird für das Gewerk '{aktivesGewerk}' derzeit nicht unterstützt.", "Hinweis", StudioMessageBoxButton.OK, StudioMessageBoxImage.Information, StudioMessageBoxResult.OK);
                return false;
            }

            return base.GetUserInput();
        }

        public override void ExecuteNonInteractive()
        {
            var aktivesGewerk = _gewerkController.AktivesGewerk;
            // The injected options must be an OptionenModel; any other implementation makes this
            // cast throw InvalidCastException before anything is validated or written.
            var optionen = (OptionenModel)_optionen;
            if (string.IsNullOrEmpty(optionen.HerstellerId))
            {
                throw new InvalidUserOperationException(
                    "Fehlender Hersteller: bitte zunächst einen Hersteller mit Hilfe des Materialauswahl-Dialogs bestimmen.");
            }

            // With removeInvalidOptions true, mappings found unavailable are taken out of
            // AktiveProduktFolgen, so the saved file holds only resolvable ones. Each failure is
            // also added as an error to the message collection.
            _produktVerfügbarkeitValidierungsService.Validate(optionen, removeInvalidOptions: true);

            // For HerstellerId "H1" and a Gewerk Id of 3, the file is "H1-3Options.xml" on the
            // desktop.
            var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), $"{optionen.HerstellerId}-{aktivesGewerk.Id}Options.xml");

            string mapName = null;

            if (optionen is TrinkwasserOptionen)
            {
                mapName = "TrinkwasserOptions";
            }
            else if (optionen is HeizungsOptionen)
            {
                mapName = "HeizungsOptions";
            }
            else if (optionen is AbwasserOptionen)
            {
                mapName = "AbwasserOptions";
            }
            else
            {
                // Only the three known options types get a map name; any other type throws before
                // a file is written.
                throw new NotSupportedException();
            }

            _pinkExportUtils.SaveObjectToFile(optionen, path, mapName);
        }
    }
}
