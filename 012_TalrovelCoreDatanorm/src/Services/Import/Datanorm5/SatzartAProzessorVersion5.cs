using Talrovel.Core.Datanorm.Extensions;
using Talrovel.Core.Datanorm.Model;
using System.Globalization;
using Console = System.Console;

namespace Talrovel.Core.Datanorm.Services.Import.Datanorm5;

public class SatzartAProzessorVersion5 : SatzartProzessor
{

	public SatzartAProzessorVersion5() : base("A", DatanormFileVersion.Version5)
	{
	}

	public override void ImportRecord(string record, Hersteller hersteller, object? context)
	{
		var felder = record.Split(';');
		// Pads the split fields to 29 entries so indices up to 28 exist even for short records;
		// missing trailing fields become null, and any fields beyond 29 are dropped.
		Array.Resize(ref felder, 29);

		// Product groups come from records already collected by the "S" processor, so S records
		// must be imported before A records. With no match, the "<ohne>" main group is used; if
		// that is absent too, WarengruppeId stays null.
		var warengruppen = Satzarten["S"].DatenSätze.OfType<Warengruppe>().ToArray();
		var handelswarenId = warengruppen.GetWarengruppenId(hersteller.HerstellerId, felder[10], felder[11])
							 ?? warengruppen.GetWarengruppenId(hersteller.HerstellerId, "<ohne>", null);

		var preisString = felder[8];
		// A missing price only triggers a warning; the article is still added, without a price.
		if (string.IsNullOrEmpty(preisString))
		{
			Console.WriteLine($"Warnung: Für den Artikel mit der Artikelnummer {felder[2]} ist kein Preis angegeben.");
		}

		var artikel = new Artikel
		{
			ArtikelNr = felder[2],
			Kurztext1 = felder[3],
			Kurztext2 = felder[4],
			Mengeneinheit = felder[5],
			PreisKZ = felder[6],
			Preiseinheit = felder[7],
			Rabattgruppe = felder[9],
			WarengruppeId = handelswarenId,
			Matchcode = felder[12],
			Feld14 = felder[13],
			Feld15 = felder[14],
			Feld16 = felder[15],
			Herstellernummer = felder[16],
			Herstellertype = felder[17],
			EAN = felder[18],
			Anbindnummer = string.IsNullOrEmpty(felder[19]) ? null : felder[19],
			Mindestverpackungsmenge = felder[20],
			Katalogseite = felder[21],
			Textkennzeichen = felder[22],
			Langtextnummer = string.IsNullOrEmpty(felder[23]) ? null : felder[23],
			Kostenart = felder[24],
			Lagermerker = felder[25],
			Feld27 = felder[26],
			Feld28 = felder[27],
			MwstMerker = felder[28],
			HerstellerId = hersteller.HerstellerId
		};

		if (!string.IsNullOrEmpty(preisString)
			// Es wird von der Eigenschaft Preiseinheit abgesehen und diese in die Statistik mit einbezogen, da Datahöga 2.3 Datanorm 5.0 Dateien immer mit Preiseinheit = 1000 exportiert. Der Preis wird unabhängig des Exports aber in Cent ausgezeichnet gelassen. Somit wird hier der Preis durch 100 geteilt, obwohl die Preiseinheit 1000 ist.
			&& double.TryParse(preisString, NumberStyles.Any, CultureInfo.InvariantCulture, out var preis))
		{
			// The price is in cents: "12345" becomes 123.45.
			artikel.Preis = (decimal)(preis / 100d);
		}

		DatenSätze.Add(artikel);
	}

}
