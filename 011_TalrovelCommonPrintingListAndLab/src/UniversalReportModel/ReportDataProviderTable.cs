/*
 * Wraps a Table from the universal report model as an ITable. At construction it builds a schema
 * row from the schema record, if there is one, and one row per record. Building those rows creates
 * their nested tables and registers them with the shared provider. The table reports its name and
 * count, and declares no sorting or filtering support.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using combit.Reporting.DataProviders;
using Talrovel.Common.Printing.Contracts.UniversalReportModel;
using Table = Talrovel.Common.Printing.Contracts.UniversalReportModel.Table;

namespace Talrovel.Common.Printing.ListAndLabel.UniversalReportModel
{
    public class ReportDataProviderTable : ITable
    {
        private readonly ReportDataProvider _reportDataProvider;
        private readonly Table _table;
        private readonly List<ITableRow> _rows = new List<ITableRow>();

        public ReportDataProviderTable(ReportDataProvider reportDataProvider, Table table)
        {
            _reportDataProvider = reportDataProvider;
            _table = table;

            InitTable();
        }

        private void InitTable()
        {
            // SchemaRow is null when the table has no schema record.
            SchemaRow = _table.SchemaRecord != null ? new ReportDataProviderRow(this._reportDataProvider, _table.Name, _table.SchemaRecord) : null;

            // All rows are built now, so the whole nested hierarchy under this table exists once
            // the constructor returns.
            _rows.AddRange(_table.Records.Select(r => new ReportDataProviderRow(_reportDataProvider, _table.Name, r)));
        }

        public bool SupportsCount => true;

        public bool SupportsSorting => false;

        public bool SupportsAdvancedSorting => false;

        public bool SupportsFiltering => false;

        /// <summary>
        /// Counts the source records on each read rather than the built rows; each record yields
        /// exactly one row, so the numbers match.
        /// </summary>
        public int Count => _table.Records.Count();

        public string TableName => _table.Name;

        public IEnumerable<ITableRow> Rows => _rows.AsReadOnly();

        public ReadOnlyCollection<string> SortDescriptions
        {
            get { throw new System.NotImplementedException(); }
        }

        public ITableRow SchemaRow { get; private set; }

        public void ApplyFilter(string filter)
        {
            throw new System.NotImplementedException();
        }

        public void ApplySort(string sortDescription)
        {
            throw new System.NotImplementedException();
        }
    }
}
