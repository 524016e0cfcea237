/*
 * Provides preset persistence for PartsListReportOptions by configuring the generic
 * PresetsRepository base with fixed settings.
 */
using Talrovel.Common.Services;
using Talrovel.Common.Services.Persistence;
using Talrovel.Core.Partslist.Report.ReportModels;

// Ignore Spelling: Preset

namespace Talrovel.Core.Partslist.Report.Configuration
{
    public class PartsListReportOptionsRepository : PresetsRepository<PartsListReportOptions>
    {
        /// <summary>
        /// Passes both directories through unchanged and fixes the remaining arguments, with
        /// PartsListReportOptions.CreateDefault supplying the options for a default preset.
        /// </summary>
        public PartsListReportOptionsRepository(string applicationConfigDirectory, string userConfigDirectory) 
            : base(applicationConfigDirectory, userConfigDirectory, ".partsprint", "01 - Stückliste (detalliert)", PartsListReportOptions.CreateDefault)
        {

        }
    }
}
