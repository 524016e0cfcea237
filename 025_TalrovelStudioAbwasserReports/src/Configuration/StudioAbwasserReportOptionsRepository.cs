using Talrovel.Common.Services.Contracts.Configuration;
using Talrovel.Core.Hydraulic.Reporting.WasteWater.ReportOptions;
using Talrovel.Studio.Engine.Services.Persistence;

namespace Talrovel.Studio.Abwasser.Reports.Configuration
{
    /// <summary>
    /// Stores wastewater report option presets as files with the ".awprint" extension; the preset
    /// named "01 - Standard (lang)" is built with WasteWaterReportOptions.CreateDefault.
    /// </summary>
    public class StudioAbwasserReportOptionsRepository : StudioPresetsRepository<WasteWaterReportOptions>
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="StudioAbwasserReportOptionsRepository" /> class.
        /// </summary>
        /// <param name="applicationFolders">The application folders service.</param>
        public StudioAbwasserReportOptionsRepository(IApplicationFolders applicationFolders)
            : base(applicationFolders, ".awprint", "01 - Standard (lang)",
                  WasteWaterReportOptions.CreateDefault)
        {
        }
    }
}
