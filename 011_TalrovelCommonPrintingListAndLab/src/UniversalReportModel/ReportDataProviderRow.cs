/*
 * Wraps one Record as a row. Each record field becomes one or more columns, and each nested table
 * that has records or a schema record becomes a child table. The first time a child table's name
 * appears, it is registered with the shared provider. A relation named parent + "2" + child is
 * registered once for each parent-child pair. Navigation from a child row to its parent is not
 * supported.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using combit.Reporting.DataProviders;
using Talrovel.Common.Printing.Contracts.UniversalReportModel;

namespace Talrovel.Common.Printing.ListAndLabel.UniversalReportModel
{
    public class ReportDataProviderRow : ITableRow
    {
        private readonly ReportDataProvider _reportDataProvider;
        private readonly Record _record;

        private readonly List<ITableColumn> _columns = new List<ITableColumn>();
        private readonly List<ITable> _tables = new List<ITable>();

        public ReportDataProviderRow(ReportDataProvider reportDataProvider, string tableName, Record record)
        {
            TableName = tableName;

            _reportDataProvider = reportDataProvider;
            _record = record;

            InitRow();
        }

        private void InitRow()
        {
            foreach (var f in _record.Fields)
            {
                _columns.AddRange(ReportDataProviderField.GetReportDataProviderFields(f.Name, f.Type, f.Value));
            }

            // Nested tables with neither records nor a schema record are left out, so
            // GetChildTable returns null for them.
            _tables.AddRange(_record.Tables.Where(t => (t.Records != null && t.Records.Any()) || t.SchemaRecord != null).Select(GetTable));
        }

        private ITable GetTable(Contracts.UniversalReportModel.Table table)
        {
            // Only the name is checked. The table registered with the provider is a separate
            // wrapper from the one returned below.
            if (_reportDataProvider.Tables.All(t => t.TableName != table.Name))
            {
                _reportDataProvider.AddTable(new ReportDataProviderTable(_reportDataProvider, table));
            }

            if (_reportDataProvider.Relations.All(r => r.ParentTableName != TableName || r.ChildTableName != table.Name))
            {
                // For example, parent "Order" and child "Item" give the relation "Order2Item".
                _reportDataProvider.AddRelation(new ReportDataProviderRelation(TableName + "2" + table.Name, TableName, table.Name));
            }

            // A new wrapper is built for each row, so its rows are this record's own nested
            // records rather than those of the registered table.
            return new ReportDataProviderTable(_reportDataProvider, table);
        }

        public bool SupportsGetParentRow => false;

        public string TableName { get; }

        public ReadOnlyCollection<ITableColumn> Columns => _columns.AsReadOnly();

        public ITable GetChildTable(ITableRelation relation)
        {
            // Returns null when this row has no child table with the relation's child name.
            return _tables.SingleOrDefault(t => t.TableName == relation.ChildTableName);
        }

        public ITableRow GetParentRow(ITableRelation relation)
        {
            throw new System.NotImplementedException();
        }
    }
}
