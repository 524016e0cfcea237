/*
 * Adapts StückViewModel for reports by overriding Menge to return AnzahlGesamt instead of the base
 * value.
 */
using Talrovel.Core.Partslist.UI.ViewModels;
using Talrovel.Core.Partslist.Report.ReportModels;

namespace Talrovel.Core.Partslist.Report.ReportModels
{
    public class StückReportModel : StückViewModel
    {
        public override double Menge => AnzahlGesamt;
    }
}
