/*
 * Tests the printing contracts. ReportDataModelPersitence.LoadReportData reads a reportData XML
 * file into a model of typed variables and nested tables. ReportOptionen.IsVariableChecked walks a
 * tree of print variables along a path of ids.
 */
using System.IO;
using System.Linq;
using Talrovel.Common.Printing.Contracts;
using Talrovel.Common.Printing.Contracts.UniversalReportModel;
using Talrovel.Common.Printing.Contracts.UniversalReportModel.Persistence;
using Xunit;

public class PrintingContractsTests
{
	[Fact]
	public void LoadReportData_reads_typed_variables_and_nested_tables()
	{
		var file = Path.GetTempFileName();
		// The type attribute decides the runtime type of a value: "3" with type int is read as the
		// int 3, and "2.5" with type double? as 2.5.
		File.WriteAllText(file,
			"<reportData>" +
			"<variable name='Projekt' value='Haus A' type='string' />" +
			"<variable name='Anzahl' value='3' type='int' />" +
			"<variable name='Länge' value='2.5' type='double?' />" +
			"<variable name='Leer' type='bool?' />" +
			"<table name='Teilstrecken'><record><field name='Nr' value='1' type='int' />" +
			"<table name='Bauteile'><record><field name='Name' value='Ventil' /></record></table></record></table>" +
			"</reportData>");

		// The layout id does not appear in the file; it is passed here and kept on the model.
		var model = ReportDataModelPersitence.LoadReportData(file, "Layout1", new ReportOptionen());

		var variables = model.Variables.ToDictionary(v => v.Name);
		Assert.Equal("Haus A", variables["Projekt"].Value);
		Assert.Equal(3, variables["Anzahl"].Value);
		Assert.Equal(2.5, variables["Länge"].Value);
		Assert.Equal(typeof(double?), variables["Länge"].Type);
		// A variable with a type but no value attribute loads with a null value.
		Assert.Null(variables["Leer"].Value);
		var record = model.Tables.Single().Records.Single();
		// The field Nr is typed int, while the nested field Name has no type attribute and comes
		// back as the string "Ventil".
		Assert.Equal(1, record.Fields.Single().Value);
		Assert.Equal("Ventil", record.Tables.Single().Records.Single().Fields.Single().Value);
		Assert.Equal("Layout1", model.LayoutId);
	}

	[Fact]
	public void LoadReportData_keeps_the_extra_variables_of_a_file_with_no_variable()
	{
		var file = Path.GetTempFileName();
		File.WriteAllText(file, "<reportData><table name='T' /></reportData>");

		// The extra variables passed in are kept even though the file declares no variable of its
		// own.
		var model = ReportDataModelPersitence.LoadReportData(file, "L", new ReportOptionen(), new[] { new Field("Projekt", typeof(string), "Haus A") });

		Assert.Equal("Haus A", model.Variables.Single().Value);
	}

	[Fact]
	public void IsVariableChecked_follows_the_id_path_and_an_unchecked_parent_hides_its_children()
	{
		var optionen = new ReportOptionen();
		optionen.Variables.Add(new PrintVariable
		{
			Id = "Kopf",
			ChildVariables = new[] { new PrintVariable { Id = "Logo" }, new PrintVariable { Id = "Datum", IsChecked = false } }
		});
		// Fuß is unchecked, while its child Seite keeps the default checked state.
		optionen.Variables.Add(new PrintVariable { Id = "Fuß", IsChecked = false, ChildVariables = new[] { new PrintVariable { Id = "Seite" } } });

		Assert.True(optionen.IsVariableChecked("Kopf", "Logo"));
		Assert.False(optionen.IsVariableChecked("Kopf", "Datum"));
		// Seite is not unchecked itself, yet the path through the unchecked Fuß gives false.
		Assert.False(optionen.IsVariableChecked("Fuß", "Seite"));
		// A path whose last id matches no child gives false.
		Assert.False(optionen.IsVariableChecked("Kopf", "Fehlt"));
		// With no ids at all the result is false.
		Assert.False(optionen.IsVariableChecked());
	}
}
