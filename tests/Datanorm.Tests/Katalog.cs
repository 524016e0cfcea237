using System;
using System.IO;
using System.Text;

namespace Datanorm.Tests
{
	/// <summary>A temporary folder with DATANORM files and the catalogue file imported from them.</summary>
	public sealed class Katalog : IDisposable
	{
		public const string Hersteller = "acme";

		public Katalog()
		{
			Ordner = Path.Combine(Path.GetTempPath(), "dn-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Ordner);
			Datenbank = Path.Combine(Ordner, "Hersteller.db");
		}

		public string Ordner { get; }

		public string Datenbank { get; }

		public string Schreibe(string name, params string[] zeilen)
		{
			var datei = Path.Combine(Ordner, name);
			File.WriteAllLines(datei, zeilen, Encoding.GetEncoding(850));
			return datei;
		}

		public static string Datanorm4Kopf => "V 0101Acme" + new string(' ', 113) + "04";

		/// <summary>A DATANORM 5 file with groups, two articles, long text, dimensions, labour time and graphics.</summary>
		public string[] Datanorm5Dateien() => new[]
		{
			Schreibe("acme.wrg",
				"V;050;Warengruppen",
				"S;HG1;;Rohre",
				"S;HG1;WG1;Kupferrohre"),
			Schreibe("acme.001",
				"V;050;Acme Preisliste",
				"A;N;R15;Kupferrohr;15 mm;M;1;1;12345;RG1;HG1;WG1;KUPFER15;;;;;;4001234567890;BILD1;;;;LT1",
				"A;N;R18;Kupferrohr;18 mm;M;1;1;23456;RG1;HG1;;KUPFER18;;;;;;;BILD2",
				"B;N;R15",
				"C;N;ARBA;R15;X;3;2",
				"D;N;R15;;F;Länge 5 m",
				"D;N;R15;;T;Wandstärke 1 mm",
				"G;N;BILD1;;1K;bild1;png",
				"G;N;BILD1;;1A;bild1a;png",
				"G;N;BILD2;;1A;bild2;png",
				"T;N;LT1;;;Erste Zeile",
				"T;N;LT1;;;Zweite Zeile"),
		};

		/// <summary>A DATANORM 4 file with groups, an article, its group supplement, labour time and long text.</summary>
		public string[] Datanorm4Dateien() => new[]
		{
			Schreibe("acme4.wrg",
				Datanorm4Kopf,
				"S;N;HG1;Rohre;;",
				"S;N;HG1;;WG1;Kupferrohre"),
			Schreibe("acme4.001",
				Datanorm4Kopf,
				"A;N;R15;00;Kupferrohr;15 mm;1;1;M;12345;RG1;HG1;LT1",
				"B;N;R15;;;;;;;;;WG1",
				"A;N;M15;00;Muffe;15 mm;1;0;Stk;250;RG1;HG1;",
				"C;N;ARBA;R15;X;2;15",
				"T;N;LT1;;;;Erste Zeile;;;Zweite Zeile",
				"T;N;LT1;;;;Dritte Zeile;;;"),
		};

		public void Dispose()
		{
			try { Directory.Delete(Ordner, true); } catch (IOException) { }
		}
	}
}
