/*
 * Implements the List & Label IDataProvider over a ReportDataModel. Construction wraps each
 * top-level table, and building those tables creates rows that register nested tables and
 * parent-child relations back here through AddTable and AddRelation. Lookups by name use Single,
 * so they throw when a name is missing or appears more than once.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using combit.Reporting.DataProviders;
using Talrovel.Common.Printing.Contracts.UniversalReportModel;

namespace Talrovel.Common.Printing.ListAndLabel.UniversalReportModel
{
    public class ReportDataProvider : IDataProvider
    {
        private readonly ReportDataModel _reportDataModel;
        private readonly List<ITable> _tables = new List<ITable>();
        private readonly List<ITableRelation> _relations = new List<ITableRelation>();

        public ReportDataProvider(ReportDataModel reportDataModel)
        {
            _reportDataModel = reportDataModel;

            InitProvider();
        }

        public bool SupportsAnyBaseTable => true;

        public ReadOnlyCollection<ITable> Tables => _tables.AsReadOnly();

        public ReadOnlyCollection<ITableRelation> Relations => _relations.AsReadOnly();

        public ITableRelation GetRelation(string relationName)
        {
            return _relations.Single(r => r.RelationName == relationName);
        }

        public ITable GetTable(string tableName)
        {
            return _tables.Single(t => t.TableName == tableName);
        }

        private void InitProvider()
        {
            // Each new ReportDataProviderTable builds its rows at once, so nested tables and
            // relations may be added to the provider while this step runs.
            _tables.AddRange(_reportDataModel.Tables.Select(t => new ReportDataProviderTable(this, t)));
        }

        /// <summary>
        /// Internal so that only rows in this assembly can register child tables they discover.
        /// </summary>
        internal void AddTable(ITable table)
        {
            _tables.Add(table);
        }
        
        internal void AddRelation(ITableRelation relation)
        {
            _relations.Add(relation);
        }
    }
}
