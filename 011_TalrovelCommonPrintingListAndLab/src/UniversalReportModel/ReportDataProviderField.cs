/*
 * Represents one column of a row: its name, CLR type, List & Label field type and value.
 * GetReportDataProviderFields turns one record field into columns. A field whose type maps to a
 * known field type, or is nullable, becomes a single column. Any other object is flattened into
 * one column per public primitive property, named "field.Property". Content unwraps
 * ILazyReportObject values when read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using combit.Reporting;
using combit.Reporting.DataProviders;
using Talrovel.Common.Printing.Contracts.UniversalReportModel;

namespace Talrovel.Common.Printing.ListAndLabel.UniversalReportModel
{
    public class ReportDataProviderField : ITableColumn
    {
        private readonly object _content;

        /// <summary>
        /// Derives the List &amp; Label field type from the CLR type. For example, typeof(int)
        /// gives Numeric_Integer.
        /// </summary>
        public ReportDataProviderField(string columnName, Type dataType, object content) : this(columnName, dataType, content, GetFieldTypeFromType(dataType)) { }

        public ReportDataProviderField(string columnName, Type dataType, object content, LlFieldType fieldType)
        {
            this.ColumnName = columnName;
            this.DataType = dataType;
            _content = content;
            this.FieldType = fieldType;
        }

        public string ColumnName { get; }

        public Type DataType { get; }

        public object Content
        {
            get
            {
                // The lazy object is unwrapped on every read and is not stored back into _content.
                var lazyReportObject = (_content as ILazyReportObject);

                return lazyReportObject != null ? lazyReportObject.Object : _content;
            }
        }

        public LlFieldType FieldType { get; }

        /// <summary>
        /// The check is an exact type match, so int maps to Numeric_Integer and double to Numeric.
        /// Nullable forms such as int? and every unlisted type give Unknown.
        /// </summary>
        public static LlFieldType GetFieldTypeFromType(Type type)
        {
            switch (true)
            {
                case var _ when type == typeof(bool):
                    return LlFieldType.Boolean;
                case var _ when type == typeof(DateTime):
                    return LlFieldType.Date;
                case var _ when type == typeof(string):
                    return LlFieldType.Text;
                case var _ when type == typeof(double):
                    return LlFieldType.Numeric;
                case var _ when type == typeof(int):
                    return LlFieldType.Numeric_Integer;
                case var _ when type == typeof(System.Drawing.Bitmap):
                    return LlFieldType.Drawing_hBitmap;
                default:
                    return LlFieldType.Unknown;
            }
        }

        public static IEnumerable<ReportDataProviderField> GetReportDataProviderFields(string name, Type type, object obj)
        {
            var lft = GetFieldTypeFromType(type);

            // Nullable types stay one column even though their field type is Unknown; for example,
            // a DateTime? field becomes a single column of type Unknown.
            if (lft != LlFieldType.Unknown || Nullable.GetUnderlyingType(type) != null)
            {
                yield return new ReportDataProviderField(name, type, obj, lft);
            }
            else
            {
                var fields = type.GetProperties();

                // IsPrimitive excludes string, DateTime and decimal, so only properties such as
                // int, bool or double become columns. For example, an int property Count on field
                // "Order" gives the column "Order.Count". When obj is null, every such column has
                // null content.
                foreach (var f in fields.Where(p => p.PropertyType.IsPrimitive))
                {
                    yield return new ReportDataProviderField(name + "." + f.Name, f.PropertyType,
                        obj != null ? f.GetValue(obj) : null);
                }
            }
        }
    }
}
