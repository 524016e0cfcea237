/*
 * Prints the project's parts list through the overlay viewer. Once the base update step succeeds,
 * ExecuteNonInteractiveAsync builds a material print service and wires progress reporting. It then
 * creates a report model from the project's folders, documents and prices file, with the cover
 * sheet and configuration read lazily. CreatePreviewControl turns that model into the preview.
 * Both steps share _masterReportModel and _materialPrintService, so a preview exists only after a
 * successful build.
 */
using System;
using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Common.UiServices.MessageBox;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Partslist.Report;
using Talrovel.Core.Partslist.UI.Model;
using Talrovel.Core.Partslist.UI.Services;
using Talrovel.Core.ProjectAndApplicationData.ApplicationData;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Engine.CommandModel.Adapter;
using Talrovel.Studio.Engine.DocumentModel;
using Talrovel.Studio.Engine.Commands.Reporting;
using Talrovel.Studio.Partslist.Glue;
using Talrovel.Studio.Services;
using System.Linq;
using Talrovel.Common.Printing.UI;
using System.Threading.Tasks;

namespace Talrovel.Studio.Partslist.Commands
{
    using System.IO;

    using Common.Printing.Contracts;
    using Talrovel.Common.Partslist.Model;

    [CommandRegistration("PrintPartsList", typeof(ProjectIsOpenAdapter))]
    internal class PrintPartsListCommand : AsyncPartsListCommand
    {
        private readonly StudioPartsListPrintService _studioPartsListPrintService;
        private readonly IApplicationFolders _applicationFolders;
        private readonly IProjectServices _projectServices;
        private readonly IConfigurationDataRepository _configurationDataRepository;
        private readonly StudioConfigurationCommandsProvider _studioConfigurationCommandsProvider;
        private ReportModel _masterReportModel;
        private MaterialPrintService _materialPrintService;

        public PrintPartsListCommand(
            StudioPartsListPrintService studioPartsListPrintService,
            IApplicationFolders applicationFolders,
            IProjectServices projectServices,
            IPartsListUpdater partsListUpdater,
            IDocument document,
            IMessageBox messageBox,
            IConfigurationDataRepository configurationDataRepository,
            StudioConfigurationCommandsProvider studioConfigurationCommandsProvider) : base(projectServices, partsListUpdater, document, messageBox)
        {
            _studioPartsListPrintService = studioPartsListPrintService;
            _applicationFolders = applicationFolders;
            _projectServices = projectServices;
            _configurationDataRepository = configurationDataRepository;
            _studioConfigurationCommandsProvider = studioConfigurationCommandsProvider;
        }

        protected override async Task<bool> ExecuteNonInteractiveAsync()
        {
            // A false result from the pending calculate or save work aborts printing and leaves
            // the report model unset, so no preview is created.
            if (await base.ExecuteNonInteractiveAsync() == false) return false;

            using (ProgressIndicator.Show("Material berechnen..."))
            {
                // A new print service is created on each run, replacing the previous one.
                _materialPrintService = _studioPartsListPrintService.CreatePrintService();
                _materialPrintService.Progress += ProgressIndicator.DefaultProgressEventHandler;
                try
                {
                // The manual parts list and the project prices (Projektpreise.prdb) of the project folder are
                // read by the report model itself.
                var preismodellPrdb = Path.Combine(_projectServices.ActiveProject.ProjectPath, "Projektpreise.prdb");

                // Added only for CreateReportModel and removed in finally, so the dispatcher is
                // pumped only while the model is built, even if building throws.
                _materialPrintService.Progress += DoEvents;
                // A missing active document gives a null file name. The resolver maps parts-list
                // file names to drawing paths, and the cover sheet and configuration are delegates
                // read when the model needs them.
                _masterReportModel = _materialPrintService.CreateReportModel(
                    _applicationFolders.ProgramData,
                    _projectServices.ActiveProject.ProjectPath,
                    _projectServices.ActiveProject?.ActiveDocument?.FileNameWithoutPath,
                    preismodellPrdb,
                    _projectServices.ActiveProject.GetProjectDocuments().Select(doc => doc.FileName),
                    TryGetProjectDocumentOfStücklistenFileName,
                    () => _projectServices.ActiveProject.LadeProjektDeckblatt(),
                    () => _configurationDataRepository.GetObject<MaterialConfiguration>());
            }
                finally
                {
                    _materialPrintService.Progress -= DoEvents;
                }
            }

            return true;
        }

        protected override IDisposable CreatePreviewControl()
        {
            // Returns null when no report model was built, for example when the update step
            // returned false, or when the print service is missing.
            return _masterReportModel != null
                ? _materialPrintService?.CreatePreviewControl(
                        _masterReportModel,
                        _studioConfigurationCommandsProvider.EditProjektDeckblattOhnePostleitzahl,
                        _studioConfigurationCommandsProvider.EditApplicationDataHandler)
                    : null;
        }
    }
}
