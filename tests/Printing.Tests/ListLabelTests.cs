/*
 * Builds report engines from a small report model and checks what reaches the engine: field
 * values, header placeholders, translations from resx files chosen by culture, option variables,
 * nested tables and the project language. The helpers here, a temp folder maker and a resx writer,
 * are also used by the parts-list fixtures. Each call of Ordner creates a new folder that is not
 * removed afterwards.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using combit.Reporting;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Printing.Contracts.UniversalReportModel;
using Talrovel.Common.Printing.Contracts.Variables;
using Talrovel.Common.Printing.ListAndLabel.Repositories;
using Talrovel.Common.Printing.ListAndLabel.Services;
using Xunit;
using Record = Talrovel.Common.Printing.Contracts.UniversalReportModel.Record;

namespace Printing.Tests
{
	public class ListLabelTests
	{
		/// <summary>
		/// Supplies the value for the $(Projekt) placeholder in the page header.
		/// </summary>
		internal class Umgebung : IVariableEnvironmentProvider
		{
			public IReadOnlyDictionary<string, string> CurrentEnvironment { get; set; } = new Dictionary<string, string> { ["Projekt"] = "Haus A" };
		}

		internal class SeitenLayout : ISeitenLayoutOptionen
		{
			public string Firmenlogo => null;
			public string FußzeileLinks1 => "Seite";
			public string FußzeileLinks2 => null;
			public string FußzeileLinks3 => null;
			public string FußzeileMitte1 => null;
			public string FußzeileMitte2 => null;
			public string FußzeileMitte3 => null;
			public string FußzeileRechts1 => null;
			public string FußzeileRechts2 => null;
			public string FußzeileRechts3 => null;
			/// <summary>
			/// $(Projekt) is replaced from the environment while $(Unbekannt) has no value and
			/// stays literal in the output.
			/// </summary>
			public string Kopfzeile1 => "Projekt $(Projekt), $(Unbekannt)";
			public string Kopfzeile2 => null;
		}

		internal static string Ordner() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "print-" + Path.GetRandomFileName())).FullName;

		/// <summary>
		/// Disposing the writer is what writes the entries to the file.
		/// </summary>
		internal static void SchreibeResx(string datei, params (string key, string value)[] einträge)
		{
			using (var writer = new ResXResourceWriter(datei))
			{
				foreach (var (key, value) in einträge) writer.AddResource(key, value);
			}
		}

		/// <summary>
		/// One field, a table Teilstrecken with one record (Nr = 1) holding a nested table Bauteile
		/// with one record (Name = Ventil), and option variable Kopf with unchecked child Logo.
		/// </summary>
		private static ReportDataModel Bericht() => new ReportDataModel(
			new[] { new Field("Projekt", typeof(string), "Haus A") },
			new[]
			{
				new Table("Teilstrecken", new[]
				{
					new Record(new[] { new Table("Bauteile", new[] { new Record(new Field("Name", typeof(string), "Ventil")) }) }, new Field("Nr", typeof(int), 1)),
				}),
			},
			"Layout1", new ReportOptionen { Variables = { new PrintVariable { Id = "Kopf", ChildVariables = new[] { new PrintVariable { Id = "Logo", IsChecked = false } } } } })
		{ ReportBezeichnung = "Bericht" };

		[Fact]
		public void CreateListLabel_loads_report_data_variables_and_translations_into_the_engine()
		{
			var ordner = Ordner();
			var layout = Path.Combine(ordner, "Bericht.lst");
			// Resx files sit beside the layout and are named after it with a culture suffix; de-DE
			// here picks the .de file.
			SchreibeResx(Path.Combine(ordner, "Bericht.de.resx"), ("Bericht", "Bericht (de)"), ("Inhaltsverzeichnis", "Inhalt"));
			SchreibeResx(Path.Combine(ordner, "Bericht.en.resx"), ("Bericht", "Report"));

			var listLabel = ListLabelCreator.CreateListLabel(Bericht(), Path.Combine(ordner, "temp"), new Umgebung(), () => new SeitenLayout(), CultureInfo.GetCultureInfo("de-DE"), layout);
			var export = Path.Combine(ordner, "bericht.txt");
			// The export file is read back as text lines listing variables and tables, indented by
			// nesting depth.
			listLabel.Export(new ExportConfiguration(LlExportTarget.Pdf, export, layout));

			var text = File.ReadAllLines(export);
			Assert.Contains("variable Projekt = Haus A", text);
			Assert.Contains("variable Header.Line1 = Projekt Haus A, $(Unbekannt)", text);
			Assert.Contains("variable ReportBezeichnung = Bericht (de)", text);
			Assert.Contains("variable TableOfContentsTitle = Inhalt", text);
			// A child option's variable name joins the parent and child ids; unchecked gives
			// False.
			Assert.Contains("variable ReportOptionen.Kopf.Logo = False", text);
			Assert.Contains("variable IsCalculationResultValid = True", text);
			Assert.Contains("table Teilstrecken", text);
			Assert.Contains("    table Bauteile", text);
			Assert.Contains("      record Name=Ventil", text);
			// The language parameter holds the culture name in quotes.
			Assert.Equal("\"de-DE\"", listLabel.ProjectParameters[LlProjectParameter.Language].Value);
			Assert.True(Directory.Exists(Path.Combine(ordner, "temp")));
		}

		[Fact]
		public void CreateListLabel_falls_back_to_the_english_texts_for_a_language_without_resx()
		{
			var ordner = Ordner();
			var layout = Path.Combine(ordner, "Bericht.lst");
			// Only a resx without culture suffix exists, holding the English texts.
			SchreibeResx(Path.Combine(ordner, "Bericht.resx"), ("Bericht", "Report"));

			var listLabel = ListLabelCreator.CreateListLabel(Bericht(), ordner, new Umgebung(), () => new SeitenLayout(), CultureInfo.GetCultureInfo("fr-FR"), layout);

			Assert.Equal("Report", listLabel.Variables.Single(v => v.Name == "ReportBezeichnung").Value);
			// A key missing from every resx yields the key itself.
			Assert.Equal("Inhaltsverzeichnis", listLabel.Variables.Single(v => v.Name == "TableOfContentsTitle").Value);
		}

		[Fact]
		public void TranslationRepository_reads_the_string_entries_of_a_resx()
		{
			var ordner = Ordner();
			var resx = Path.Combine(ordner, "Bericht.de.resx");
			SchreibeResx(resx, ("Titel", "Materialauszug"), ("Seite", "Seite"));

			Assert.Equal("Materialauszug", new TranslationRepository(resx).Translations["Titel"]);
			Assert.Equal(2, new TranslationRepository(resx).Translations.Count);
			// A missing resx throws ArgumentException by the time Translations is read.
			Assert.Throws<System.ArgumentException>(() => new TranslationRepository(Path.Combine(ordner, "fehlt.resx")).Translations);
		}

		[Fact]
		public void ReverseGenerator_rebuilds_the_schema_with_nested_tables()
		{
			// The overload without culture and layout is enough for rebuilding the schema.
			var listLabel = ListLabelCreator.CreateListLabel(Bericht(), Ordner(), new Umgebung(), () => new SeitenLayout());

			var modell = ReportModelReverseGenerator.GetDataProvider(listLabel);

			var teilstrecken = modell.Tables.Single();
			Assert.Equal("Teilstrecken", teilstrecken.Name);
			Assert.Equal("Nr", teilstrecken.SchemaRecord.Fields.Single().Name);
			// The nested table's schema record keeps its own fields, one level down.
			Assert.Equal("Name", teilstrecken.SchemaRecord.Tables.Single().SchemaRecord.Fields.Single().Name);
			Assert.Contains(modell.Variables, v => v.Name == "Header.Line1");
		}
	}
}
