/*
 * Runs the MSZ000DD program through ProgramRunner with a code and a project file. It must write a
 * parts file named after the project file with ".partsH" appended, holding the firm, the country
 * norm and the project folder. Given only the code, the program writes no output.
 */
using System.IO;
using Xunit;

public class MszTests
{
	[Fact]
	public void Builds_the_parts_file_beside_the_project_file()
	{
		var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		var projekt = Path.Combine(folder, "Projekt.msz");
		File.WriteAllText(projekt, "");

		ProgramRunner.Run("MSZ000DD", "TALDEH", projekt);

		var parts = File.ReadAllText(projekt + ".partsH");
		Assert.Contains("Firma=TAL", parts);
		Assert.Contains("LandNorm=DE", parts);
		Assert.Contains("Projektverzeichnis=" + folder, parts);
	}

	[Fact]
	public void Writes_nothing_without_both_arguments()
	{
		Assert.Equal("", ProgramRunner.Run("MSZ000DD", "TALDEH"));
	}
}
