/*
 * Checks DnConverter, which reads a DATANORM 4 file in its constructor and writes it as DATANORM 5
 * with SaveAsD5. Each test writes its input into a fresh temporary folder, converts it and reads
 * the output back. The cases cover record mapping and the log, an all-space packaging quantity,
 * copying linked graphics, and the exception for an unknown record type.
 */
using System;
using System.IO;
using System.Text;
using Talrovel.Core.Datanorm.Converter;
using Xunit;

public class DnConverterTests
{
	/// <summary>
	/// A randomly named folder per call keeps the tests' fixed file names from colliding.
	/// </summary>
	private static string Folder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

	[Fact]
	public void Converts_a_datanorm4_file_into_datanorm5_with_its_log()
	{
		var folder = Folder();
		var d4 = Path.Combine(folder, "DATANORM.001");
		// Code page 850 is used for writing and reading back, so the umlaut in Länge survives the
		// round trip.
		var encoding = Encoding.GetEncoding(850);
		File.WriteAllLines(d4, new[]
		{
			"V 140101Muster GmbH",
			"A;N;4711;10;Kugelhahn;DN 15;1;2;Stk;12345;R1;HG1;LT1",
			"B;N;4711;KUGELHAHN;4712;S.12;;;;4001234567890;;WG1;;10;XY;99",
			"D;N;4711;1;X;B1;Länge 50;2;Y;B2;Breite 20",
			"A;N;4800;20;Rohr;;1;0;m;;R2;HG2;",
			"T;N;LT1;;1;;Langtext Zeile 1;2;;Langtext Zeile 2",
			"S;N;HG1;;WG1;Armaturen",
			"",
		}, encoding);

		var d5 = Path.Combine(folder, "DATANORM.D5");
		var log = Path.Combine(folder, "D5.log");
		// With a log path, SaveAsD5 also writes a summary, whose record and article counts are
		// checked at the end.
		new DnConverter(d4).SaveAsD5(d5, log);

		var lines = File.ReadAllLines(d5, encoding);
		Assert.Equal("V;050;A;140101;EUR;Muster Absender AG;;;;;;;;;", lines[0]);
		Assert.Equal("A;N;4711;Kugelhahn;DN 15;Stk;1;100;12345;R1;HG1;WG1;KUGELHAHN;;4712;;;;4001234567890;4711;10;S.12;1;LT1;0;;XY;99;", lines[1]);
		Assert.Equal("D;N;4711;01;X;Länge 50;B1", lines[2]);
		Assert.Equal("D;N;4711;02;Y;Breite 20;B2", lines[3]);
		Assert.StartsWith("A;N;4800;Rohr;;m;1;1;;R2;HG2;", lines[4]);
		Assert.Equal("T;N;LT1;1;02;Langtext Zeile 2;", lines[6]);
		Assert.Equal("S;HG1;WG1;Armaturen", lines[7].TrimEnd(';'));
		Assert.Equal("E;9;", lines[8]);
		var logText = File.ReadAllText(log);
		Assert.Contains("5 Datensätze insgesamt verabeitet.", logText);
		Assert.Contains("2 Artikel ohne Grafikanbindesatz verabeitet:", logText);
		Assert.Contains("1 Artikel ohne Preis verabeitet:", logText);
	}

	[Fact]
	public void A_packaging_quantity_of_spaces_is_written_as_empty()
	{
		var folder = Folder();
		var d4 = Path.Combine(folder, "DATANORM.001");
		File.WriteAllLines(d4, new[] { "V 140101Muster", "A;N;4711;10;Kugelhahn;DN 15;1;2;Stk;12345;R1;HG1;", "B;N;4711;KUGELHAHN;;S.12;;;;4001234567890;;WG1;;   ;;" });
		var d5 = Path.Combine(folder, "DATANORM.D5");

		new DnConverter(d4).SaveAsD5(d5);

		// In the first test the B record carries 10 in this field and the output shows
		// 4711;10;S.12; here three spaces become 4711;;S.12.
		Assert.Contains(";4001234567890;4711;;S.12;", File.ReadAllLines(d5)[1]);
	}

	[Fact]
	public void Linked_graphics_are_copied_once_and_written_as_G_records()
	{
		var folder = Folder();
		var d4 = Path.Combine(folder, "DATANORM.001");
		File.WriteAllLines(d4, new[] { "V 140101Muster", "A;N;1;10;Bogen;;1;0;Stk;100;R;H;", "A;N;2;10;Muffe;;1;0;Stk;100;R;H;" });
		Directory.CreateDirectory(Path.Combine(folder, "Bilder", "sub"));
		File.WriteAllText(Path.Combine(folder, "Bilder", "sub", "bogen.jpg"), "bild");
		var grafik = Path.Combine(folder, "grafik.txt");
		// The link file maps article numbers to image paths under Bilder; both articles share one
		// image, and the line for 9 names neither an input article nor an existing file.
		File.WriteAllLines(grafik, new[] { "1;sub/bogen.jpg", "2;sub/bogen.jpg", "9;fehlt.jpg" });
		var d5 = Path.Combine(folder, "out.D5");

		new DnConverter(d4, grafik).SaveAsD5(d5);

		// The image is copied into BilderNeu without its sub folder, yet each article still gets
		// its own G record.
		Assert.True(File.Exists(Path.Combine(folder, "BilderNeu", "bogen.jpg")));
		var text = File.ReadAllText(d5);
		Assert.Contains("G;N;1;01;1A;bogen;jpg;", text);
		Assert.Contains("G;N;2;01;1A;bogen;jpg;", text);
	}

	[Fact]
	public void An_unknown_record_stops_the_conversion()
	{
		var d4 = Path.Combine(Folder(), "DATANORM.001");
		File.WriteAllLines(d4, new[] { "V 140101Muster", "X;N;unbekannt" });

		// The exception comes from the constructor, so parsing happens before any SaveAsD5 call.
		Assert.Equal("Unbekannter Datensatz!", Assert.Throws<Exception>(() => new DnConverter(d4)).Message);
	}
}
