/*
 * A report row holding fields and nested tables. Both getters return an empty sequence when the
 * backing value is null, so callers can enumerate them without null checks.
 */
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Common.Printing.Contracts.UniversalReportModel;

public class Record
{
    private readonly IEnumerable<Field> _fields;
    private readonly IEnumerable<Table> _tables;

    public Record(params Field[] fields)
    {
        _fields = fields;
    }

    public Record(IEnumerable<Table> tables, params Field[] fields)
        : this(fields)
    {
        _tables = tables;
    }

    public IEnumerable<Field> Fields => _fields ?? Enumerable.Empty<Field>();

    public IEnumerable<Table> Tables => _tables ?? Enumerable.Empty<Table>();
}
