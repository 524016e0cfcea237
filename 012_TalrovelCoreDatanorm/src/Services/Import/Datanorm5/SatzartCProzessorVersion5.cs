/*
 * Reads version 5 C records: ARBA records become LeistungsSatz entries with a labour time in
 * minutes, while WST1 and other codes are ignored. Unlike version 4, unit "3" means hours, and an
 * unknown unit still yields a record with zero minutes.
 */
using Talrovel.Core.Datanorm.Model;

namespace Talrovel.Core.Datanorm.Services.Import.Datanorm5;

public class SatzartCProzessorVersion5 : SatzartProzessor
{
	public SatzartCProzessorVersion5()	
		: base("C", DatanormFileVersion.Version5)
	{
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
		switch (einheit)
		{
			case "1":
				// The value is parsed only so that a non-numeric field still throws; unit "1"
				// always stores zero.
				GetValueArbeitsZeit(fieldValues);
				arbeitszeit = TimeSpan.FromMinutes(0);
				break;

			case "2":
				arbeitszeit = TimeSpan.FromMinutes(GetValueArbeitsZeit(fieldValues));
				break;

			case "3":
				// A field 6 value of "2" becomes 120 minutes.
				arbeitszeit = TimeSpan.FromHours(GetValueArbeitsZeit(fieldValues));
				break;
		}

		var leistungsSatz = new LeistungsSatz
		{
			ArtikelNr = fieldValues[3],
			Merker1 = fieldValues[4],
			ArbeitszeitInMinuten = (arbeitszeit ?? TimeSpan.FromMinutes(0)).TotalMinutes,
			HerstellerId = hersteller.HerstellerId
		};

		DatenSätze.Add(leistungsSatz);
	}

	private static int GetValueArbeitsZeit(string[] fieldValues)
	{
		return int.Parse(fieldValues[6]);
	}

}
