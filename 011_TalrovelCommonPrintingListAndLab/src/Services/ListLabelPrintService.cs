/*
 * Runs every job through CreateListLabel, which refreshes the model and ensures the layout folder
 * exists. Print, export and design dispose the engine when the job ends. A preview hands the
 * engine to the returned PrintPreview instead, and the caller must dispose it. Each model has
 * exactly one layout, named after its LayoutId.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using combit.Reporting;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Printing.Contracts.Variables;

namespace Talrovel.Common.Printing.ListAndLabel.Services
{
    /// <summary>
    /// IPrintService on List &amp; Label: each job refreshes the report model, builds the engine with
    /// ListLabelCreator and the layout "&lt;private documents&gt;\Reports\&lt;LayoutId&gt;.lst", then prints,
    /// previews (into the temp folder), exports (beside the layout) or opens the designer.
    /// </summary>
    public class ListLabelPrintService : IPrintService
    {
        /// <summary>
        /// The only report id that GetReportLayouts produces. PrintReport without an id uses it.
        /// </summary>
        private const string DefaultReportId = "Default";

        private readonly string _tempDirectory;
        private readonly string _privateDocumentsDirectory;
        private readonly Func<ISeitenLayoutOptionen> _seitenLayoutOptionenFactory;
        private readonly IVariableEnvironmentProvider _variableEnvironmentProvider;
        private readonly Func<object> _reportOptionenEditorViewModelFactory;

        public ListLabelPrintService(string tempDirectory, string privateDocumentsDirectory, Func<ISeitenLayoutOptionen> seitenLayoutOptionenFactory,
            IVariableEnvironmentProvider variableEnvironmentProvider, Func<object> reportOptionenEditorViewModelFactory)
        {
            _tempDirectory = tempDirectory;
            _privateDocumentsDirectory = privateDocumentsDirectory;
            _seitenLayoutOptionenFactory = seitenLayoutOptionenFactory;
            _variableEnvironmentProvider = variableEnvironmentProvider;
            _reportOptionenEditorViewModelFactory = reportOptionenEditorViewModelFactory;
        }

        public IEnumerable<ReportLayout> GetReportLayouts(object reportModel)
        {
            // The cast throws an InvalidCastException for anything but a ReportModel. Example:
            // LayoutId "Liste" gives "<private documents>\Reports\Liste.lst".
            var layoutId = ((ReportModel)reportModel).LayoutId;
            var layoutFile = Path.Combine(_privateDocumentsDirectory, "Reports", layoutId + ".lst");
            // There is always exactly one layout, so the First() calls on this result never meet
            // an empty sequence.
            return new[]
            {
                new ReportLayout { ReportId = DefaultReportId, LayoutFile = layoutFile, LayoutFileName = Path.GetFileName(layoutFile), LocalizedName = layoutId, ReportModelType = reportModel.GetType() },
            };
        }

        public IDisposable CreatePrintPreviewControl(ReportModel reportModel, EditProjectDataHandler editProjectData, EditApplicationDataHandler editApplicationData)
        {
            var layout = GetReportLayouts(reportModel).First();
            // The preview file is named after the layout, so a later preview of the same layout
            // writes to the same file.
            var previewFile = Path.Combine(_tempDirectory, reportModel.LayoutId + ".preview.txt");
            var listLabel = CreateListLabel(reportModel, layout);
            // The engine is not disposed here; it lives on in the returned PrintPreview.
            listLabel.Export(new ExportConfiguration(LlExportTarget.Preview, previewFile, layout.LayoutFile));
            // A missing editor factory leaves the preview without an options editor (null).
            return new PrintPreview(listLabel, previewFile, _reportOptionenEditorViewModelFactory?.Invoke());
        }

        public void ExportReport(object reportModel, ReportLayout reportLayout)
        {
            using (var listLabel = CreateListLabel((ReportModel)reportModel, reportLayout))
            {
                // The PDF goes beside the layout with the extension swapped, for example
                // Reports\Liste.lst becomes Reports\Liste.pdf.
                listLabel.Export(new ExportConfiguration(LlExportTarget.Pdf, Path.ChangeExtension(reportLayout.LayoutFile, ".pdf"), reportLayout.LayoutFile));
            }
        }

        public void PrintReport(object reportModel) => PrintReport(reportModel, DefaultReportId);

        /// <summary>
        /// Matches ignoring case. Any id other than "Default" makes First throw an
        /// InvalidOperationException.
        /// </summary>
        public void PrintReport(object reportModel, string reportId) =>
            PrintReport(reportModel, GetReportLayouts(reportModel).First(l => string.Equals(l.ReportId, reportId, StringComparison.OrdinalIgnoreCase)));

        public void PrintReport(object reportModel, ReportLayout reportLayout)
        {
            using (var listLabel = CreateListLabel((ReportModel)reportModel, reportLayout))
            {
                listLabel.Print();
            }
        }

        public void VerwalteReportLayouts(object reportModel)
        {
            using (var listLabel = CreateListLabel((ReportModel)reportModel, GetReportLayouts(reportModel).First()))
            {
                listLabel.Design();
            }
        }

        private ListLabel CreateListLabel(ReportModel reportModel, ReportLayout layout)
        {
            // The model is refreshed before the engine is built, so every job sees current data.
            reportModel.Refresh();
            // Creates the Reports folder if it is missing. This has no effect when the folder
            // exists.
            Directory.CreateDirectory(Path.GetDirectoryName(layout.LayoutFile));
            return ListLabelCreator.CreateListLabel(reportModel, _tempDirectory, _variableEnvironmentProvider, _seitenLayoutOptionenFactory, null, layout.LayoutFile);
        }

        /// <summary>
        /// The preview of one report: the engine that rendered it, the file it was rendered to and the
        /// options editor shown beside it.
        /// </summary>
        public class PrintPreview : IDisposable
        {
            private readonly ListLabel _listLabel;

            public PrintPreview(ListLabel listLabel, string previewFile, object optionenEditorViewModel)
            {
                _listLabel = listLabel;
                PreviewFile = previewFile;
                OptionenEditorViewModel = optionenEditorViewModel;
            }

            public string PreviewFile { get; }

            public object OptionenEditorViewModel { get; }

            /// <summary>
            /// Disposing the preview releases the engine that rendered it.
            /// </summary>
            public void Dispose() => _listLabel.Dispose();
        }
    }
}
