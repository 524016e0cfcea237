using System;

namespace Talrovel.Common.Printing.Contracts
{
    /// <summary>
    /// One layout entry from the configuration. A report model can have several, told apart by
    /// ReportId.
    /// </summary>
    public class ReportLayout
    {
        public string Description { get; set; }

        public string LayoutFile { get; set; }

        public string LayoutFileName { get; set; }

        public string LocalizedName { get; set; }

        /// <summary>
        /// Eindeutige Bezeichnung des Layouts in der Konfigurationsdatei.<br />
        /// Der Default-Report (<see cref="T:Talrovel.Common.Printing.Contracts.ReportModelRegistrationAttribute" />) muss die Id 'default' haben.<br />
        /// Ansonsten kann die Id beliebig vergeben werden.
        /// </summary>
        public string ReportId { get; set; }

        public Type ReportModelType { get; set; }
    }
}
