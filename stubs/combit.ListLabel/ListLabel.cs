// Stand-in for combit List & Label's engine object (combit.Reporting.ListLabel) and the enums and collections
// the repo's adapter sets on it. Printing, preview/export and design write the variables and data it was
// handed to a plain text file: Export to the configured export file, Print and Design to
// "<project file>.print.txt" / ".design.txt" (the temp folder when no project file is set).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using combit.Reporting.DataProviders;

namespace combit.Reporting
{
	public enum LlAutoMasterMode { None, AsFields, AsVariables }

	public enum LlProjectParameter { Language }

	public enum LlFieldType { Unknown, Text, Numeric, Numeric_Integer, Date, Boolean, Drawing_hBitmap }

	public enum LlParamType { All, Bool, Date, Double, Drawing, String }

	public enum LlExportTarget { Preview, Pdf }

	public partial class ExportConfiguration
	{
		public ExportConfiguration(LlExportTarget exportTarget, string exportFile, string projectFile)
		{
			ExportTarget = exportTarget;
			ExportFile = exportFile;
			ProjectFile = projectFile;
		}

		public LlExportTarget ExportTarget { get; }
		public string ExportFile { get; }
		public string ProjectFile { get; }
	}

	public partial class Variable
	{
		public string Name { get; set; }
		public object Value { get; set; }
	}

	public partial class VariableCollection : IEnumerable<Variable>
	{
		private readonly List<Variable> _variables = new List<Variable>();

		public void Add(string name, object value)
		{
			_variables.RemoveAll(v => v.Name == name);
			_variables.Add(new Variable { Name = name, Value = value });
		}

		public IEnumerator<Variable> GetEnumerator() => _variables.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public partial interface ITranslationList
	{
		void Add(string key, string value, int lcid);
	}

	public partial class TranslationList : ITranslationList
	{
		public List<Tuple<string, string, int>> Items { get; } = new List<Tuple<string, string, int>>();

		public void Add(string key, string value, int lcid) => Items.Add(Tuple.Create(key, value, lcid));
	}

	public partial class ListLabelDictionary
	{
		public ITranslationList StaticTexts { get; } = new TranslationList();
	}

	public partial class DesignerWorkspace
	{
		public List<int> DesignerLanguages { get; } = new List<int>();
	}

	public partial class ProjectParameter
	{
		public string Value { get; set; }
	}

	public partial class ProjectParameterCollection
	{
		private readonly Dictionary<LlProjectParameter, ProjectParameter> _parameters = new Dictionary<LlProjectParameter, ProjectParameter>();

		public ProjectParameter this[LlProjectParameter parameter] =>
			_parameters.TryGetValue(parameter, out var p) ? p : _parameters[parameter] = new ProjectParameter();
	}

	public partial class LlCore
	{
		public Dictionary<int, int> Options { get; } = new Dictionary<int, int>();

		public bool PrintAborted { get; private set; }

		public void LlSetOption(int option, int value) => Options[option] = value;

		public void LlPrintAbort() => PrintAborted = true;
	}

	public partial class ListLabel : IDisposable
	{
		public string LicensingInfo { get; set; }
		public LlAutoMasterMode AutoMasterMode { get; set; }
		public object DataSource { get; set; }
		public string DataMember { get; set; }
		public string AutoProjectFile { get; set; }
		public DesignerWorkspace DesignerWorkspace { get; } = new DesignerWorkspace();
		public ListLabelDictionary Dictionary { get; } = new ListLabelDictionary();
		public LlCore Core { get; } = new LlCore();
		public ProjectParameterCollection ProjectParameters { get; } = new ProjectParameterCollection();
		public VariableCollection Variables { get; } = new VariableCollection();
		public DesignerFunctionCollection DesignerFunctions { get; } = new DesignerFunctionCollection();

		public IDataProvider GetDataProvider() => DataSource as IDataProvider;

		public void Print() => Write(OutputFile(".print.txt"), "print");

		public void Design() => Write(OutputFile(".design.txt"), "design");

		public void Export(ExportConfiguration configuration) => Write(configuration.ExportFile, "export " + configuration.ExportTarget);

		/// <summary>
		/// The body is empty and releases nothing; the List &amp; Label engine object frees its
		/// print job when disposed.
		/// </summary>
		public void Dispose()
		{
		}

		/// <summary>
		/// With no project file and no DataMember, print output goes to "report.print.txt" in the
		/// temp folder. With AutoProjectFile "a.lst" it goes to "a.lst.print.txt" beside that file.
		/// </summary>
		private string OutputFile(string suffix) =>
			string.IsNullOrEmpty(AutoProjectFile) ? Path.Combine(Path.GetTempPath(), (DataMember ?? "report") + suffix) : AutoProjectFile + suffix;

		private void Write(string file, string job)
		{
			var text = new StringBuilder();
			text.AppendLine($"[{job}] project={AutoProjectFile} language={ProjectParameters[LlProjectParameter.Language].Value}");
			foreach (var variable in Variables)
			{
				text.AppendLine($"variable {variable.Name} = {variable.Value}");
			}

			var provider = GetDataProvider();
			if (provider != null)
			{
				foreach (var table in provider.Tables.Where(t => provider.Relations.All(r => r.ChildTableName != t.TableName)))
				{
					WriteTable(text, provider, table, string.Empty);
				}
			}

			var directory = Path.GetDirectoryName(Path.GetFullPath(file));
			Directory.CreateDirectory(directory);
			File.WriteAllText(file, text.ToString());
		}

		private static void WriteTable(StringBuilder text, IDataProvider provider, ITable table, string indent)
		{
			text.AppendLine($"{indent}table {table.TableName}");
			foreach (var row in table.Rows)
			{
				text.AppendLine($"{indent}  record " + string.Join("; ", row.Columns.Select(c => $"{c.ColumnName}={c.Content}")));
				foreach (var relation in provider.Relations.Where(r => r.ParentTableName == table.TableName))
				{
					var child = row.GetChildTable(relation);
					if (child != null)
					{
						WriteTable(text, provider, child, indent + "    ");
					}
				}
			}
		}
	}
}
