// Stand-in for combit List & Label's data provider interfaces (combit.Reporting.DataProviders) and its
// ObjectDataProvider, which exposes an object's public properties as tables: simple values become columns,
// enumerable properties child tables (linked by relations), other objects are flattened into "A.B" columns
// (an object already on the current path is not entered again).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace combit.Reporting.DataProviders
{
	public partial interface IDataProvider
	{
		bool SupportsAnyBaseTable { get; }
		ReadOnlyCollection<ITable> Tables { get; }
		ReadOnlyCollection<ITableRelation> Relations { get; }
		ITable GetTable(string tableName);
		ITableRelation GetRelation(string relationName);
	}

	public partial interface ITable
	{
		bool SupportsCount { get; }
		bool SupportsSorting { get; }
		bool SupportsAdvancedSorting { get; }
		bool SupportsFiltering { get; }
		int Count { get; }
		string TableName { get; }
		IEnumerable<ITableRow> Rows { get; }
		ReadOnlyCollection<string> SortDescriptions { get; }
		ITableRow SchemaRow { get; }
		void ApplySort(string sortDescription);
		void ApplyFilter(string filter);
	}

	public partial interface ITableRow
	{
		bool SupportsGetParentRow { get; }
		string TableName { get; }
		ReadOnlyCollection<ITableColumn> Columns { get; }
		ITable GetChildTable(ITableRelation relation);
		ITableRow GetParentRow(ITableRelation relation);
	}

	public partial interface ITableColumn
	{
		string ColumnName { get; }
		Type DataType { get; }
		object Content { get; }
		LlFieldType FieldType { get; }
	}

	public partial interface ITableRelation
	{
		string RelationName { get; }
		string ParentTableName { get; }
		string ChildTableName { get; }
		string ParentColumnName { get; }
		string ChildColumnName { get; }
	}

	public partial class ObjectDataProvider : IDataProvider
	{
		private readonly object _source;
		private List<ITable> _tables;
		private List<ITableRelation> _relations;
		private readonly HashSet<object> _path = new HashSet<object>();

		public ObjectDataProvider(object source)
		{
			_source = source;
		}

		public bool FlattenStructure { get; set; }

		public int MaximumRecursionDepth { get; set; } = 10;

		public bool SupportsAnyBaseTable => true;

		public ReadOnlyCollection<ITable> Tables { get { Build(); return _tables.AsReadOnly(); } }

		public ReadOnlyCollection<ITableRelation> Relations { get { Build(); return _relations.AsReadOnly(); } }

		public ITable GetTable(string tableName) => Tables.FirstOrDefault(t => t.TableName == tableName);

		public ITableRelation GetRelation(string relationName) => Relations.FirstOrDefault(r => r.RelationName == relationName);

		private void Build()
		{
			if (_tables != null)
			{
				return;
			}

			_tables = new List<ITable>();
			_relations = new List<ITableRelation>();
			var items = _source is IEnumerable enumerable && !(_source is string) ? enumerable.Cast<object>() : new[] { _source };
			_tables.Add(CreateTable(_source?.GetType().Name ?? "Table", items, 0));
		}

		private ObjectTable CreateTable(string name, IEnumerable<object> items, int depth)
		{
			var table = new ObjectTable(name);
			foreach (var item in items)
			{
				var row = new ObjectRow(name);
				AddProperties(row, item, string.Empty, depth);
				table.RowList.Add(row);
			}

			return table;
		}

		private void AddProperties(ObjectRow row, object item, string prefix, int depth)
		{
			if (item == null)
			{
				return;
			}

			if (IsSimple(item.GetType()))
			{
				row.ColumnList.Add(new ObjectColumn(prefix == string.Empty ? row.TableName : prefix.TrimEnd('.'), item.GetType(), item));
				return;
			}

			foreach (var property in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (property.GetIndexParameters().Length > 0 || property.GetCustomAttribute<BrowsableAttribute>()?.Browsable == false)
				{
					continue;
				}

				object value;
				try
				{
					value = property.GetValue(item);
				}
				catch (Exception)
				{
					continue;
				}

				var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
				if (IsSimple(type))
				{
					row.ColumnList.Add(new ObjectColumn(prefix + property.Name, property.PropertyType, value));
				}
				else if (depth + 1 >= MaximumRecursionDepth)
				{
				}
				else if (value is IEnumerable enumerable)
				{
					var child = CreateTable(property.Name, enumerable.Cast<object>().ToArray(), depth + 1);
					if (_tables.All(t => t.TableName != child.TableName))
					{
						_tables.Add(child);
						_relations.Add(new ObjectRelation(row.TableName + "2" + child.TableName, row.TableName, child.TableName));
					}

					row.ChildTables.Add(child);
				}
				else if (FlattenStructure && value != null && !ReferenceEquals(value, item) && _path.Add(value))
				{
					AddProperties(row, value, prefix + property.Name + ".", depth + 1);
					_path.Remove(value);
				}
			}
		}

		private static bool IsSimple(Type type) =>
			type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid);

		private class ObjectTable : ITable
		{
			public ObjectTable(string name)
			{
				TableName = name;
			}

			public List<ITableRow> RowList { get; } = new List<ITableRow>();
			public bool SupportsCount => true;
			public bool SupportsSorting => false;
			public bool SupportsAdvancedSorting => false;
			public bool SupportsFiltering => false;
			public int Count => RowList.Count;
			public string TableName { get; }
			public IEnumerable<ITableRow> Rows => RowList;
			public ReadOnlyCollection<string> SortDescriptions => new ReadOnlyCollection<string>(new string[0]);
			public ITableRow SchemaRow => RowList.FirstOrDefault();
			public void ApplySort(string sortDescription) { }
			public void ApplyFilter(string filter) { }
		}

		private class ObjectRow : ITableRow
		{
			public ObjectRow(string tableName)
			{
				TableName = tableName;
			}

			public List<ITableColumn> ColumnList { get; } = new List<ITableColumn>();
			public List<ITable> ChildTables { get; } = new List<ITable>();
			public bool SupportsGetParentRow => false;
			public string TableName { get; }
			public ReadOnlyCollection<ITableColumn> Columns => ColumnList.AsReadOnly();
			public ITable GetChildTable(ITableRelation relation) => ChildTables.FirstOrDefault(t => t.TableName == relation.ChildTableName);
			public ITableRow GetParentRow(ITableRelation relation) => null;
		}

		private class ObjectColumn : ITableColumn
		{
			public ObjectColumn(string name, Type type, object content)
			{
				ColumnName = name;
				DataType = type;
				Content = content;
			}

			public string ColumnName { get; }
			public Type DataType { get; }
			public object Content { get; }
			/// <summary>
			/// Every column reports LlFieldType.Unknown in this stub, whatever its DataType; List
			/// &amp; Label's own data providers derive the field type from the column's .NET type,
			/// so numbers, dates and booleans are typed there.
			/// </summary>
			public LlFieldType FieldType => LlFieldType.Unknown;
		}

		private class ObjectRelation : ITableRelation
		{
			public ObjectRelation(string name, string parent, string child)
			{
				RelationName = name;
				ParentTableName = parent;
				ChildTableName = child;
			}

			public string RelationName { get; }
			public string ParentTableName { get; }
			public string ChildTableName { get; }
			public string ParentColumnName => string.Empty;
			public string ChildColumnName => string.Empty;
		}
	}
}
