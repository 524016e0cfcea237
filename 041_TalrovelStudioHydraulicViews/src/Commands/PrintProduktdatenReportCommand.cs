/*
 * A hidden overlay-viewer command that builds a Produktdaten report on a worker thread and then
 * supplies its preview control. PrepareOverlayViewerAsync runs CreatePrintReportModel through
 * Task.Run, which stores the report service and the master model in fields. CreatePreviewControl
 * reads those fields later and returns null if preparation has not filled both of them.
 */
using System.Threading.Tasks;

using Talrovel.Common.Installation;
using Talrovel.Common.UiServices.Progress;
using Talrovel.Core.Produktdaten.Reporting.Services;
using Talrovel.Studio.Engine.CommandModel;
using Talrovel.Studio.Hydraulic.Views.Services;

namespace Talrovel.Studio.Hydraulic.Views.Commands
{
    [CommandRegistration("PrintProduktdatenReport", Hidden = true)]
    public class PrintProduktdatenReportCommand : OverlayViewerCommand
    {
        private ProduktdatenReportDesignService _reportService;
        private readonly StudioProduktdatenReportService _studioService;
        private Common.Printing.Contracts.ReportModel _masterReportModel;


        public PrintProduktdatenReportCommand(StudioProduktdatenReportService studioService)
        {
            _studioService = studioService;
            IsExecutedAsync = true;
            ShowProgressIndicator = false;
        }

        protected override Task<bool> PrepareOverlayViewerAsync()
        {
            // Task.Run keeps report creation off the calling thread.
            return Task.Run(CreatePrintReportModel);
        }

        private bool CreatePrintReportModel()
        {
            // The progress indicator is disposed when the using block ends, even if report
            // creation throws.
            using (ProgressIndicator.Show("Produktdatenreport drucken..."))
            {

                var installation = InstallationInfo.GetDefaultInstance().Installation;
                _reportService = _studioService.CreateReportService(installation.DisplayName,
                    out var reportUIService);

                _masterReportModel = _studioService.CreateReportModel(_reportService, 100, string.Empty,
                    string.Empty);
            }

            // It always returns true; a failure reaches the caller as an exception from the task
            // instead.
            return true;
        }

        protected override System.IDisposable CreatePreviewControl()
        {
            if (_masterReportModel == null || _reportService == null)
                return null;

            // Both callbacks return true, whatever argument they receive.
            return _reportService.CreatePreviewControl(_masterReportModel,
                () => true,
                s => true);
        }
    }

}
