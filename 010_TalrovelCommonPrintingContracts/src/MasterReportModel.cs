/*
 * Groups child report models under one master. The constructor copies them into an array and
 * points each non-null child's MasterReportModel here, so children read this model's Optionen.
 * Refresh then forwards to each non-null child in array order.
 */
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Common.Printing.Contracts;

public class MasterReportModel : ReportModel
{
    public MasterReportModel(ReportOptionen reportOptionen, IEnumerable<ReportModel> reportModels)
    {
        Optionen = reportOptionen;
        ReportModels = reportModels.ToArray();

        foreach (var reportModel in ReportModels)
        {
            if (reportModel is not null)
            {
                reportModel.MasterReportModel = this;
            }
        }
    }

    public ReportModel[] ReportModels { get; protected set; }

    public override void Refresh()
    {
        foreach (var reportModel in ReportModels)
        {
            reportModel?.Refresh();
        }
    }
}
