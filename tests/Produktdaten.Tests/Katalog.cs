/*
 * Builds throwaway fixtures for the catalogue tests. ProgramData creates a fresh temp folder
 * holding HerstellerInfo.xml files for two manufacturers, and Datei writes a sheet file into that
 * folder. Lade and HerstellerRepository turn the file and the folder into the objects
 * VdiDatenProvider takes. Every helper is given the same folder path, so the files and the
 * manufacturer lookup always agree.
 */
using System.Collections.Generic;
using System.IO;
using Talrovel.Core.HerstellerLibrary.Model;
using Talrovel.VDI3805;
using Talrovel.VDIErweiterungen.Model;
using Talrovel.VDIErweiterungen.Repositories;

/// <summary>
/// A ProgramData folder with manufacturers (Hersteller\id\HerstellerInfo.xml) and VDI 3805 files in the
/// reader's line format, made in a temp folder.
/// </summary>
internal static class Katalog
{
	/// <summary>
	/// The shared pair of product group records that follows the header line of every test sheet.
	/// </summary>
	internal const string Vorlauf = "ProduktHauptgruppeI;1;Trinkwasser\nProduktHauptgruppeII;1;System";

	internal static string ProgramData()
	{
		// A random name per call keeps tests from seeing each other's files.
		var programData = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		// The first manufacturer lists sheets 29, 17 and 44.
		Hersteller(programData, "acme", "<Vdi3805Blatt><Blattnummer>29</Blattnummer><Hersteller>ACME</Hersteller></Vdi3805Blatt>"
			+ "<Vdi3805Blatt><Blattnummer>17</Blattnummer><Hersteller>ACME</Hersteller></Vdi3805Blatt>"
			+ "<Vdi3805Blatt><Blattnummer>44</Blattnummer><Hersteller>ACME</Hersteller></Vdi3805Blatt>");
		// The second manufacturer lists only sheet 44, which the measured-curve station uses.
		Hersteller(programData, "telviro", "<Vdi3805Blatt><Blattnummer>44</Blattnummer><Hersteller>TELVIRO</Hersteller></Vdi3805Blatt>");
		return programData;
	}

	private static void Hersteller(string programData, string id, string blätter)
	{
		var folder = Directory.CreateDirectory(Path.Combine(programData, "Hersteller", id)).FullName;
		File.WriteAllText(Path.Combine(folder, "HerstellerInfo.xml"),
			$"<Hersteller><Name>{id}</Name><Priorität>1</Priorität><Vdi3805Liste>{blätter}</Vdi3805Liste></Hersteller>");
	}

	internal static string Datei(string programData, string name, string inhalt)
	{
		var datei = Path.Combine(programData, name);
		// Line breaks are written as the platform's newline.
		File.WriteAllText(datei, inhalt.Replace("\n", System.Environment.NewLine));
		return datei;
	}

	internal static Vdi3805Library Lade(string datei)
	{
		var library = new Vdi3805Library();
		library.Load(datei);
		return library;
	}

	internal static HerstellerRepository HerstellerRepository(string programData) => new HerstellerRepository(programData);

	internal class KeineErweiterungen : IVdiDatenProviderErweiterungsRepository
	{
		/// <summary>
		/// An empty list, so the provider adds no extension data.
		/// </summary>
		public IEnumerable<ErweiterungsVorlaufdaten> ErweiterungsVorlaufdaten { get; set; } = new ErweiterungsVorlaufdaten[0];
	}

	/// <summary>Connection: index;function;form;kind;DN/DA;min;max;insertion;DN text;valve(0/1);position;normal.</summary>
	internal static string Anschluss(int index, string funktion, string form, string position, string normale, double dn = 15, double einschub = 10) =>
		$"Anschlussdaten;{index};{funktion};{form};Pressen;DN;{dn};;{einschub};{dn};0;{position};{normale}";
}
