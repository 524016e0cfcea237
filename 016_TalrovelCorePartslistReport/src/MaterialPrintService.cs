/*
 * Builds the printable materials extract and its preview dialog. The static factory creates a
 * print service whose options editor is a parts-list options view model. An instance then opens
 * the Datanorm database, generates the project parts list from the project's document files, and
 * wraps it in a master report after a cover sheet. It hands that report to the print service for a
 * preview control. Progress from the parts-list progress manager is re-raised through this class's
 * own Progress event, on whichever thread produces it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Talrovel.Common.Domaintypes;
using Talrovel.Common.Partslist.Persistence;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Printing.Contracts.Variables;
using Talrovel.Common.Printing.ListAndLabel.Services;
using Talrovel.Common.Printing.ListAndLabel.ViewModels;
using Talrovel.Common.Services.Contracts.Persistence;
using Talrovel.Common.Text;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Common.WPF;
using Talrovel.Common.WPF.Dialogs;
using Talrovel.Common.WPF.TemplateSelectors;
using Talrovel.Core.Datanorm.Contracts;
using Talrovel.Core.Datanorm.Model;
using Talrovel.Core.Partslist.Report.Configuration;
using Talrovel.Core.Partslist.Report.ReportModels;
using Talrovel.Core.Partslist.Report.Views.Controls;
using Talrovel.Core.Partslist.Services;
using Talrovel.Core.Partslist.UI.ViewModels;
using Talrovel.Core.Printing.Dialogs;
using Talrovel.Core.Printing.Reporting;
using Talrovel.Core.ProjectAndApplicationData.ApplicationData;
using Talrovel.Core.ProjectAndApplicationData.ProjectData;
using Talrovel.Core.Products;

namespace Talrovel.Core.Partslist.Report
{
    public class MaterialPrintService
    {
        private readonly IPrintService _printService;
        private readonly IDatanormRepository _datanormRepository;
        private readonly IUnfilteredProductData _productData;

        public event EventHandler<ProgressEvent>? Progress;

        public MaterialPrintService(IPrintService printService, IDatanormRepository datanormRepository, IUnfilteredProductData productData)
        {
            _printService = printService;
            _datanormRepository = datanormRepository;
            _productData = productData;
        }

        /// <summary>
        /// Registers the editor control for the options view model, then builds the print service.
        /// Each call of the options factory lambda creates a fresh options repository and editor
        /// view model, and the page layout factory wraps every produced layout in
        /// ReportSeitenLayoutOptionen.
        /// </summary>
        public static IPrintService CreatePrintService(
            string applicationConfigDirectory,
            string userConfigDirectory,
            string defaultOptionsDirectory,
            string tempDirectory,
            string privateDocumentsDirectory,
            Func<SeitenLayoutOptionen> seitenLayoutOptionenFactory,
            IVariableEnvironmentProvider variableEnvironmentProvider,
            IProgressVisualizer progressVisualizer,
            IUserDataRepository userDataRepository)
        {
            // Tells the print-options template selector to show
            // PartsListReportOptionsEditorControl whenever the bound view model is a
            // PartsListReportOptionsEditorViewModel.
            TemplateSelector.MapTypeToControlUsingSelector<Common.Printing.ListAndLabel.Views.Controls.PrintOptionsTemplateSelector, PartsListReportOptionsEditorControl>(
                typeof(PartsListReportOptionsEditorViewModel));

            return PrintServiceFactory.CreatePrintService(
                tempDirectory,
                privateDocumentsDirectory,
                () => new ReportSeitenLayoutOptionen(seitenLayoutOptionenFactory()),
                variableEnvironmentProvider,
                progressVisualizer,
                () => CreateOptionsViewModel(applicationConfigDirectory, userConfigDirectory, defaultOptionsDirectory, userDataRepository));
        }

        private static PartsListReportOptionsEditorViewModel CreateOptionsViewModel(
            string applicationConfigDirectory,
            string userConfigDirectory,
            string defaultOptionsDirectory,
            IUserDataRepository userDataRepository)
        {
            var optionsRepository = new PartsListReportOptionsRepository(applicationConfigDirectory, userConfigDirectory);
            return new PartsListReportOptionsEditorViewModel(
                new PresetPickerViewModel<PartsListReportOptions>(applicationConfigDirectory, userConfigDirectory, defaultOptionsDirectory, optionsRepository, InputBoxFassade.Create()),
                userDataRepository,
                optionsRepository);
        }

        public async Task<PrintPreviewDialog> CreateDialog(
            string programDataPath,
            string projectPath,
            string? activeDocumentNameWithoutPath,
            GetProjectData getProjectData,
            GetMaterialConfiguration getMaterialConfiguration,
            EditProjectDataHandler editProjectData,
            EditApplicationDataHandler editApplicationData,
            GetStücklistenSourceDocuments getStücklistenSourceDocuments,
            string? preisDbFileName = null)
        {
            // The dialog is created on the calling thread, so its Dispatcher belongs to that
            // thread and is used below to build the preview control there.
            var dialog = new PrintPreviewDialog();

            // Without an explicit price database, the project folder's "Projektpreise.prdb" is
            // used.
            preisDbFileName ??= Path.Combine(projectPath, "Projektpreise.prdb");

            // Materialised once so the same document list feeds both the report model and the
            // lookup lambda without enumerating the source again.
            var documents = getStücklistenSourceDocuments(projectPath).ToArray();

            // Report building runs on a thread-pool thread. Because of ConfigureAwait(false), the
            // code after the await may also run off the dialog's thread, which is why the control
            // is created through Dispatcher.Invoke.
            var reportModel = await Task.Run(() => 
                CreateReportModel(
                    programDataPath, projectPath, activeDocumentNameWithoutPath, preisDbFileName, documents,
                    s => TryGetProjectDocumentOfStücklistenFileName(documents, s),
                    getProjectData, getMaterialConfiguration))
                .ConfigureAwait(false);

            dialog.Dispatcher.Invoke(() =>
            {
                var printControl = _printService.CreatePrintPreviewControl(reportModel, editProjectData, editApplicationData);
                dialog.SetPrintControl(printControl);
            });
            return dialog;
        }

        /// <summary>
        /// Produces a MasterReportModel whose parts are the cover sheet first and the parts list
        /// second. The default options get a reference to the parts list model so the options
        /// editor can reach it. The cover sheet reads project data lazily through the lambda rather
        /// than at construction.
        /// </summary>
        public ReportModel CreateReportModel(
            string programDataPath,
            string projectPath,
            string? activeDocumentNameWithoutPath,
            string preisDbFileName,
            IEnumerable<string> projektDokumente,
            Func<string, string?> tryGetProjectDocumentOfStücklistenFileName,
            GetProjectData getProjectData,
            GetMaterialConfiguration getMaterialConfiguration)
        {
            var partsListReportModel = CreatePartsListReportModel(
                programDataPath, projectPath, activeDocumentNameWithoutPath, preisDbFileName, projektDokumente, tryGetProjectDocumentOfStücklistenFileName, getMaterialConfiguration);

            var options = PartsListReportOptions.CreateDefault();
            options.ReportModel = partsListReportModel;

            var deckblatt = new DeckblattReportModelBase(() => getProjectData());

            return new MasterReportModel(options, new ReportModel[] { deckblatt, partsListReportModel });
        }

        public PartsListReportModel CreatePartsListReportModel(
            string programDataPath,
            string projectPath,
            string? activeDocumentNameWithoutPath,
            string preisDbFileName,
            IEnumerable<string> projektDokumente,
            Func<string, string?> tryGetProjectDocumentOfStücklistenFileName,
            GetMaterialConfiguration getMaterialConfiguration)
        {
            // When called from CreateDialog, this and every later Progress event is raised on the
            // worker thread, so handlers that touch UI must marshal themselves.
            Progress?.Invoke(this, new ProgressEvent("Datanorm-Datenbank laden..."));
            // Um bei Bedarf auf Datanorm-Daten zugreifen zu können, muss die Datenbank einmal zu Anfang geöffnet werden
            _ = _datanormRepository.TryGetArtikel(new DatanormLink("dummy", "dummy"));

            Progress?.Invoke(this, new ProgressEvent("Stücklisten laden..."));

            var stückListeProgressManager = new ProgressManager();
            // One progress manager is shared by the editable parts list manager and the generator,
            // and all their reports are relayed through Progress.
            stückListeProgressManager.Progress += ProgressManager_Progress;

            // The manual parts list lives in the project folder as "ManuelleStückliste" plus the
            // persistor's file extension.
            var stücklistenFilename = Path.Combine(projectPath, $"ManuelleStückliste{StücklistenPersistor.FileExtension}");
            var externesPreisRepository = new ExternesPreisRepository();

            var editierbareProjektStücklisteManager = new EditierbareProjektStücklisteManager(
                preisDbFileName,
                stücklistenFilename,
                tryGetProjectDocumentOfStücklistenFileName,
                _productData,
                getMaterialConfiguration(),
                _datanormRepository,
                externesPreisRepository,
                stückListeProgressManager);

            var projektStücklistenGenerator = PartsListServicesFactory.CreateProjektStücklistenGenerator(programDataPath, _datanormRepository, stückListeProgressManager);

            // Materialised into an array before being passed to Initialize, which generates the
            // project parts list from these files.
            var projectDocuments = MaterialFilesGetter.GetDocumentStücklistenFiles(projektDokumente).ToArray();

            var partsListReportModel = new PartsListReportModel(
                PartsListServicesFactory.GetGliederungsProvider(programDataPath),
                projektStücklistenGenerator,
                editierbareProjektStücklisteManager,
                _datanormRepository,
                _productData,
                projectPath,
                "Projektstückliste",
                programDataPath);

            // Initialize must run before Refresh: it builds the project parts list, initialises
            // the filter and selects the Hersteller database file.
            partsListReportModel.Initialize(projectDocuments, activeDocumentNameWithoutPath);
            return partsListReportModel;
        }

        /// <summary>
        /// Creates a preview for an already built report on the caller's thread, without the dialog
        /// wrapper that CreateDialog adds.
        /// </summary>
        public IDisposable CreatePreviewControl(ReportModel masterReportModel,
            EditProjectDataHandler editProjectData, EditApplicationDataHandler editApplicationData)
        {
            return _printService.CreatePrintPreviewControl(masterReportModel, editProjectData, editApplicationData);
        }

        private void ProgressManager_Progress(object? sender, ProgressEvent e)
        {
            Progress?.Invoke(this, e);
        }

        /// <summary>
        /// Matches by file-name prefix, ignoring folders, and returns the first document in list
        /// order whose name starts the parts list file's name. The comparison is case-sensitive and
        /// returns null for an empty list or no match. Example: documents "D:\P\Halle.dwg" and
        /// "D:\P\Lager.dwg" with parts list file "E:\S\Halle.dwg.x" give "D:\P\Halle.dwg".
        /// </summary>
        private string? TryGetProjectDocumentOfStücklistenFileName(IEnumerable<string> projectDocuments, string stücklistenFileName)
        {
            var stücklistenFileNameWithoutPath = Path.GetFileName(stücklistenFileName);
            foreach (var projectDocument in projectDocuments)
            {
                var projectDocumentNameWithoutPath = Path.GetFileName(projectDocument);
                if (stücklistenFileNameWithoutPath.StartsWith(projectDocumentNameWithoutPath))
                {
                    return projectDocument;
                }
            }
            return null;
        }
    }
}
