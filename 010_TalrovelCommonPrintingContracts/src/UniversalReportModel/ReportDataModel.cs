/*
 * A report model built from prepared variables and tables. Null sequences read as empty. LayoutId
 * replaces the type-name default with the constructor argument, so layouts are matched by that
 * string. Optionen is assigned directly, since a new instance has no MasterReportModel yet.
 */
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Common.Printing.Contracts.UniversalReportModel;

public class ReportDataModel : ReportModel
{
    private readonly IEnumerable<Field> _variables;
    private readonly IEnumerable<Table> _tables;

    public ReportDataModel(IEnumerable<Field> variables, IEnumerable<Table> tables, string layoutId, ReportOptionen optionen, bool isMainReport = true)
    {
        this._variables = variables;
        this._tables = tables;
        LayoutId = layoutId;
        IsMainReport = isMainReport;
        Optionen = optionen;
    }

    public IEnumerable<Field> Variables => _variables ?? Enumerable.Empty<Field>();

    public IEnumerable<Table> Tables => _tables ?? Enumerable.Empty<Table>();

    public override string LayoutId { get; }

    public bool IsMainReport { get; }
}
