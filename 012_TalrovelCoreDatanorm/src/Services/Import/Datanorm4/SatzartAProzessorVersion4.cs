/*
 * Parses a semicolon-separated version 4 A record into an Artikel and adds it to DatenSätze. It
 * also records the main product group key from field 11 for each article.
 */
using Talrovel.Core.Datanorm.Model;
using System.Globalization;
using Console = System.Console;

namespace Talrovel.Core.Datanorm.Services.Import.Datanorm4;

public class SatzartAProzessorVersion4 : Datanorm5.SatzartAProzessorVersion5
{
	public Dictionary<Artikel, string> ArtikelToWarenHauptgruppe { get; set; } = new();
	public SatzartAProzessorVersion4()
	{
		SatzArt = "A";
		Version = DatanormFileVersion.Version4;
	}

	public override void ImportRecord(string record, Hersteller hersteller, object? context)
	{
		// Fields up to index 12 are read, so a record with fewer than 13 fields throws
		// IndexOutOfRangeException.
		var felder = record.Split(';');

		var artikel = new Artikel
		{
			ArtikelNr = felder[2],
			Kurztext1 = felder[4],
			Kurztext2 = felder[5],
			PreisKZ = felder[6],
			Preiseinheit = felder[7],
			Mengeneinheit = felder[8],
			Rabattgruppe = felder[10],
			Langtextnummer = string.IsNullOrEmpty(felder[12]) ? null : felder[12],
			HerstellerId = hersteller.HerstellerId
		};

		// The price is given in hundredths and parsed culture-invariantly, so "12345" becomes
		// 123.45; an unparsable field leaves Preis unset.
		if (double.TryParse(felder[9], NumberStyles.Any, CultureInfo.InvariantCulture, out var preis))
		{
			artikel.Preis = (decimal)(preis / 100d);
		}

		DatenSätze.Add(artikel);
		ArtikelToWarenHauptgruppe.Add(artikel, felder[11]);
	}

}
