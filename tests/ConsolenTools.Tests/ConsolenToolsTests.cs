/*
 * Runs the console calculation program end to end. Each test writes a project archive and a
 * .network XML file with the same base name into a temporary folder. It then runs the exe under
 * mono and checks the exit code and the printed section lines. Exit code 0 means the calculation
 * ran, 1 means wrong arguments and 2 means a missing input file. Two tests copy the program into a
 * private bin folder to control which ProgramData it sees. The folder is created in the
 * constructor and deleted recursively in Dispose, once per test instance.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Xunit;

/// <summary>The console calculation tools (022) started as a program: mono Talrovel.Hydraulic.ConsolenTools.exe trade file.</summary>
public class ConsolenToolsTests : IDisposable
{
	/// <summary>
	/// This exe name also appears in the usage text asserted below.
	/// </summary>
	private const string Exe = "Talrovel.Hydraulic.ConsolenTools.exe";
	/// <summary>
	/// The folder has a GUID name for each instance, so tests never share files. The "N" format
	/// gives 32 hex digits without hyphens.
	/// </summary>
	private readonly string _folder = Path.Combine(Path.GetTempPath(), "ConsolenTools.Tests", Guid.NewGuid().ToString("N"));

	public ConsolenToolsTests() => Directory.CreateDirectory(_folder);

	public void Dispose() => Directory.Delete(_folder, true);

	/// <summary>Runs the exe of the given folder (default: beside the tests) and returns its exit code and output.</summary>
	private static (int ExitCode, string Output) Run(string exeFolder, params string[] args)
	{
		// The exe path and every argument are each wrapped in double quotes and joined with
		// spaces, so paths containing spaces stay one argument. A null exeFolder means the test
		// output directory.
		var start = new ProcessStartInfo("mono", string.Join(" ", new[] { Path.Combine(exeFolder ?? AppContext.BaseDirectory, Exe) }.Concat(args).Select(a => "\"" + a + "\"")))
		{
			UseShellExecute = false,
			RedirectStandardOutput = true,
			RedirectStandardError = true,
		};
		// MONO_IOMAP=all lets mono tolerate differences in path case and separators.
		start.EnvironmentVariables["MONO_IOMAP"] = "all";
		using (var process = Process.Start(start))
		{
			// stderr is read asynchronously while stdout is read to the end, so neither redirected
			// pipe can fill up and block the child process.
			var error = process.StandardError.ReadToEndAsync();
			var output = process.StandardOutput.ReadToEnd();
			// Waits at most 120000 ms, which is two minutes; a hung program fails the test instead
			// of blocking the run.
			Assert.True(process.WaitForExit(120000), "the program did not end");
			// stdout and stderr are joined, so assertions also find exception names the program
			// printed on stderr.
			return (process.ExitCode, output + error.Result);
		}
	}

	/// <summary>A project archive (no options stored: the manufacturer's defaults apply) and its .network file.</summary>
	private string Projekt(string network)
	{
		var archiv = Path.Combine(_folder, "haus.archiv");
		// Creating and immediately disposing the zip gives an empty archive, so no stored options
		// exist.
		ZipFile.Open(archiv, ZipArchiveMode.Create).Dispose();
		// Only the archive path is passed to the program; the .network file sits beside it with
		// the same base name.
		File.WriteAllText(Path.ChangeExtension(archiv, ".network"), network);
		return archiv;
	}
	/// <summary>A .network file: a line of pipes (components with two connections) through the nodes 0..n, and the section attributes.</summary>
	private static string Netzwerk(string medium, string[] rohre, params TeilstreckenMerkmale[] merkmale)
	{
		// For n pipes, the nodes K0..Kn lie at x = i with y = z = 0, and pipe i joins Ki and Ki+1.
		// Each pipe is therefore one unit long, which is the 1 m expected for sections without a
		// given length. Each TeilstreckenMerkmale becomes a Teilstrecke element.
		var network = new XElement("Network",
			Enumerable.Range(0, rohre.Length + 1).Select(i => new XElement("Node", new XAttribute("Id", "K" + i), new XAttribute("X", i), new XAttribute("Y", 0), new XAttribute("Z", 0), new XAttribute("Medium", medium))),
			rohre.Select((id, i) => new XElement("Bauteil", new XAttribute("Id", id), new XAttribute("Name", "Rohr"),
				new XElement("Anschluss", new XAttribute("Medium", medium), new XAttribute("Node", "K" + i)),
				new XElement("Anschluss", new XAttribute("Medium", medium), new XAttribute("Node", "K" + (i + 1))))),
			merkmale.Select(m =>
			{
				var document = new XDocument();
				// The writer must be disposed before document.Root is read, so that the serialized
				// element is complete.
				using (var writer = document.CreateWriter())
				{
					new DataContractSerializer(typeof(TeilstreckenMerkmale)).WriteObject(writer, m);
				}
				return new XElement("Teilstrecke", document.Root);
			}));
		return network.ToString();
	}

	[Fact]
	public void Trinkwasser_network_is_calculated_with_its_section_attributes()
	{
		// R1 gets a fixed number 7, the type Steigleitung and a length of 4.5 m; R2 gets no
		// attributes.
		var archiv = Projekt(Netzwerk("Trinkwasser", new[] { "R1", "R2" },
			new TeilstreckenMerkmale { TeilstreckenId = "R1", TeilstreckenNummer = 7, IstFestgelegteTeilstreckenNummer = true, FestgelegterTeilstreckenTyp = TeilstreckenTyp.Steigleitung, FestgelegteLänge = Länge.FromMeter(4.5) }));

		var (exitCode, output) = Run(null, "trinkwasser", archiv);

		Assert.Equal(0, exitCode);
		Assert.Contains("Teilstrecke R1: Nr. 7, Typ Steigleitung, Medium Trinkwasser, Länge 4.5 m, Bauteile R1", output);
		// Without a number or length given, the section is numbered in order and as long as its nodes are apart.
		Assert.Contains("Teilstrecke R2: Nr. 2, Typ -, Medium Trinkwasser, Länge 1 m, Bauteile R2", output);
	}

	[Fact]
	public void A_section_without_a_fixed_number_gets_one_no_other_has_and_only_pipes_have_a_length()
	{
		// The Replace gives WZ a SymbolId in the finished XML, which turns it into a component
		// that is not a pipe.
		var archiv = Projekt(Netzwerk("Trinkwasser", new[] { "WZ", "R1" },
			new TeilstreckenMerkmale { TeilstreckenId = "R1", TeilstreckenNummer = 1, IstFestgelegteTeilstreckenNummer = true })
			.Replace("<Bauteil Id=\"WZ\"", "<Bauteil Id=\"WZ\" SymbolId=\"TW_WASSERZAEHLER\""));

		var (exitCode, output) = Run(null, "trinkwasser", archiv);

		Assert.Equal(0, exitCode);
		// Number 1 is fixed for R1, so WZ gets 2. Its length is 0 m because it is not a pipe.
		Assert.Contains("Teilstrecke WZ: Nr. 2, Typ -, Medium Trinkwasser, Länge 0 m, Bauteile WZ", output);
		Assert.Contains("Teilstrecke R1: Nr. 1, Typ -, Medium Trinkwasser, Länge 1 m, Bauteile R1", output);
	}

	[Fact]
	public void Heizung_network_is_calculated()
	{
		var archiv = Projekt(Netzwerk("HeizungswasserVorlauf", new[] { "VL1", "VL2", "VL3" },
			new TeilstreckenMerkmale { TeilstreckenId = "VL3", TeilstreckenNummer = 3, FestgelegteLänge = Länge.FromMeter(12) }));

		// The trade "Heizung" is capitalised while the usage text lists "heizung"; exit code 0
		// shows that the trade name is matched without regard to case.
		var (exitCode, output) = Run(null, "Heizung", archiv);

		Assert.Equal(0, exitCode);
		// There is exactly one section line for each of the three pipes. VL3 keeps number 3 and 12
		// m even though IstFestgelegteTeilstreckenNummer is not set.
		Assert.Equal(3, output.Split('\n').Count(l => l.StartsWith("Teilstrecke VL")));
		Assert.Contains("Teilstrecke VL3: Nr. 3, Typ -, Medium HeizungswasserVorlauf, Länge 12 m, Bauteile VL3", output);
	}

	[Fact]
	public void Abwasser_network_is_calculated_with_the_rainfall_of_the_default_postcode()
	{
		var archiv = Projekt(Netzwerk("Schmutzwasser", new[] { "S1" },
			new TeilstreckenMerkmale { TeilstreckenId = "S1", TeilstreckenNummer = 1, FestgelegteLänge = Länge.FromMeter(2) }));

		var (exitCode, output) = Run(null, "abwasser", archiv);

		Assert.Equal(0, exitCode);
		// The shipped rainfall table knows no postcode.
		Assert.Contains("Regenspende: -", output);
		Assert.Contains("Teilstrecke S1: Nr. 1, Typ -, Medium Schmutzwasser, Länge 2 m, Bauteile S1", output);
	}

	[Fact]
	public void Abwasser_network_is_calculated_with_the_rainfall_of_the_postcode_given()
	{
		// The program with program data whose rainfall table knows the postcode.
		var bin = Path.Combine(_folder, "bin");
		// Trimming the trailing separator makes Substring(quelle.Length) return a relative path
		// that starts with a separator, ready to append to bin.
		var quelle = AppContext.BaseDirectory.TrimEnd('/', '\\');
		// Copies every dll and exe, plus every file whose path contains ProgramData, and keeps the
		// subfolders.
		foreach (var datei in Directory.GetFiles(quelle, "*", SearchOption.AllDirectories).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe") || f.Contains("ProgramData")))
		{
			var ziel = bin + datei.Substring(quelle.Length);
			Directory.CreateDirectory(Path.GetDirectoryName(ziel));
			File.Copy(datei, ziel);
		}
		// Overwrites the copied rainfall table with a single entry, so postcode 10115 can only
		// give 300 through this copy.
		File.WriteAllText(Path.Combine(bin, "ProgramData", "Abwasser", "Regenspenden.xml"), "<Regenspenden><Regenspende Plz=\"10115\" Wert=\"300\" /></Regenspenden>");

		// The postcode is the third program argument, after the trade and the archive.
		var (exitCode, output) = Run(bin, "abwasser", Projekt(Netzwerk("Schmutzwasser", new[] { "S1" })), "10115");

		Assert.Equal(0, exitCode);
		Assert.Contains("Regenspende: 300", output);
	}

	[Theory]
	[InlineData("haus.archiv")]
	[InlineData("haus.network")]
	public void A_missing_archive_or_network_file_is_reported(string fehlend)
	{
		var archiv = Projekt(Netzwerk("Trinkwasser", new[] { "R1" }));
		// Removes either the archive or the network file. The message must name the full path of
		// the missing file, and the exit code must be 2.
		File.Delete(Path.Combine(_folder, fehlend));

		var (exitCode, output) = Run(null, "trinkwasser", archiv);

		Assert.Equal(2, exitCode);
		Assert.Contains($"Die zu ladende Datei '{Path.Combine(_folder, fehlend)}' exisitiert nicht", output);
	}

	[Theory]
	[InlineData()]
	[InlineData("trinkwasser")]
	[InlineData("lüftung", "haus.archiv")]
	public void Wrong_arguments_print_the_usage(params string[] args)
	{
		// No arguments, a trade without a file, and an unknown trade with a file all give exit
		// code 1 with the usage text at the start of the output.
		var (exitCode, output) = Run(null, args);

		Assert.Equal(1, exitCode);
		Assert.StartsWith("Aufruf: Talrovel.Hydraulic.ConsolenTools.exe trinkwasser|heizung|abwasser <Datei>", output);
	}

	[Fact]
	public void Without_a_ProgramData_folder_up_to_the_root_the_start_fails()
	{
		var ohneProgramData = Path.Combine(_folder, "bin");
		Directory.CreateDirectory(ohneProgramData);
		// Only top-level dlls and exes are copied, so bin has no ProgramData folder; the start
		// must fail with DirectoryNotFoundException in the output.
		foreach (var datei in Directory.GetFiles(AppContext.BaseDirectory).Where(f => f.EndsWith(".dll") || f.EndsWith(".exe")))
		{
			File.Copy(datei, Path.Combine(ohneProgramData, Path.GetFileName(datei)));
		}

		var (exitCode, output) = Run(ohneProgramData, "trinkwasser", Projekt(Netzwerk("Trinkwasser", new[] { "R1" })));

		Assert.NotEqual(0, exitCode);
		Assert.Contains("DirectoryNotFoundException", output);
	}
}
