/*
 * Reads version 4 C records: ARBA records become LeistungsSatz entries carrying a labour time in
 * minutes, while WST1 and any other code are ignored.
 */
using Talrovel.Core.Datanorm.Model;

namespace Talrovel.Core.Datanorm.Services.Import.Datanorm4;

public class SatzartCProzessorVersion4 : Datanorm5.SatzartCProzessorVersion5
{
	public SatzartCProzessorVersion4()
	{
		SatzArt = "C";
		Version = DatanormFileVersion.Version4;
	}

	public override void ImportRecord(string record, Hersteller hersteller, object? context)
	{
		var felder = record.Split(';');

		switch (felder[2])
		{
			case "ARBA":
				ImportZeiten(felder, hersteller);
				break;

			case "WST1":
				break;
		}
	}
	private void ImportZeiten(string[] fieldValues, Hersteller hersteller)
	{
		var einheit = fieldValues[5];

		TimeSpan? arbeitszeit = null;
		// This is parsed before the unit is checked, so a non-numeric field 6 throws
		// FormatException even when the record would be skipped.
		int zeit = int.Parse(fieldValues[6]);
		// The unit must be "1", which stores zero, or "2", which means minutes. Any other unit
		// leaves arbeitszeit null, and the record is then skipped.
		switch (einheit)
		{
			case "1":
				arbeitszeit = TimeSpan.FromMinutes(0);
				break;

			case "2":
				arbeitszeit = TimeSpan.FromMinutes(zeit);
				break;
		}

		if (arbeitszeit == null)
			return;

		var leistungsSatz = new LeistungsSatz
		{
			ArtikelNr = fieldValues[3],
			Merker1 = fieldValues[4],
			ArbeitszeitInMinuten = arbeitszeit!.Value.TotalMinutes,
			HerstellerId = hersteller.HerstellerId
		};

		DatenSätze.Add(leistungsSatz);
	}

}
