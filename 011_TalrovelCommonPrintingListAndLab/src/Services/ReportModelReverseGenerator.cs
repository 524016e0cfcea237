/*
 * Rebuilds a ReportDataModel from an already configured ListLabel. Its variables become fields.
 * Its data provider's root tables, followed recursively through their child relations, become
 * tables of records. If a layout file is given, its text limits which columns are kept.
 */
using combit.Reporting;
using combit.Reporting.DataProviders;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Printing.Contracts.UniversalReportModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Talrovel.Common.Printing.ListAndLabel.Services
{
    public static class ReportModelReverseGenerator
    {
        public static ReportDataModel GetDataProvider(ListLabel listLabel, string lstReferenceFilename = null)
        {
            // When a layout file is given, its whole text is read once and used only for substring
            // checks on column names.
            var lst = lstReferenceFilename != null ? File.ReadAllText(lstReferenceFilename) : null;

            var prev = listLabel.GetDataProvider();

            var fields = new List<Field>();

            foreach (var v in listLabel.Variables)
            {
                // Each field takes its type from the value at runtime, so a null value gives a
                // null type.
                fields.Add(new Field(v.Name, v.Value?.GetType(), v.Value));
            }

            // Root tables are those that no relation names as a child table. Child tables are
            // reached only through the recursion below.
            var tables = prev.Tables.Where(t => prev.Relations.All(r => r.ChildTableName != t.TableName)).ToArray();

            return new ReportDataModel(fields, tables.Select(t => Convert(prev, t, lst)), string.Empty, new ReportOptionen(), true);
        }

        private static Table Convert(IDataProvider dataProvider, ITable table, string lst)
        {
            // Each table yields one record, taken from the schema row or, if there is none, the
            // first row. The child tables of all rows are collected into the table's template
            // record.
            var record = Convert(dataProvider, table.SchemaRow ?? table.Rows.FirstOrDefault(), lst);
            var childTables = table.Rows.SelectMany(r => dataProvider.Relations.Select(r.GetChildTable)).Where(t => t != null).Select(t => Convert(dataProvider, t, lst));
            return new Table(table.TableName, new Record(childTables, record.Fields.ToArray()), new[] {record});
        }

        private static Record Convert(IDataProvider dataProvider, ITableRow row, string lst)
        {
            var fields = new List<Field>();
            foreach (var column in row.Columns)
            {
                // This is a substring match against the whole layout text, so a column is kept if
                // its name appears anywhere in it. The __LL__ID column is dropped in every case.
                if (lst == null || lst.Contains(column.ColumnName))
                {
                    if (column.ColumnName != "__LL__ID")
                    {
                        fields.Add(Convert(column));
                    }
                }
            }

            var childRelations = dataProvider.Relations.Where(r => r.ParentTableName == row.TableName);
            var records = new List<Table>();
            foreach (var childRelation in childRelations)
            {
                var childTable = row.GetChildTable(childRelation);
                if (childTable != null)
                {
                    records.Add(Convert(dataProvider, childTable, lst));
                }
            }

            return new Record(records, fields.ToArray());
        }

        private static Field Convert(ITableColumn column)
        {
            return new Field(column.ColumnName, column.DataType, column.Content);
        }
    }
}
