/*
 * Links a parent table to a child table by name only. Both column names are always empty, so the
 * relation carries no key columns, and a row finds its child table directly by the child table's
 * name.
 */
using combit.Reporting.DataProviders;

namespace Talrovel.Common.Printing.ListAndLabel.UniversalReportModel
{
    public class ReportDataProviderRelation : ITableRelation
    {
        public ReportDataProviderRelation(string relationName, string parentTableName, string childTableName)
        {
            this.RelationName = relationName;
            this.ParentTableName = parentTableName;
            this.ChildTableName = childTableName;
        }

        public string RelationName { get; }
        public string ParentColumnName
        {
            get { return string.Empty; }
        }

        public string ChildColumnName
        {
            get { return string.Empty; }
        }

        public string ParentTableName { get; }

        public string ChildTableName { get; }
    }
}
