/*
 * Reduces each version 4 B record to an ArtikelErgänzung holding the article number from field 2
 * and the group designation from field 11.
 */
namespace Talrovel.Core.Datanorm.Services.Import.Datanorm4;

public class SatzartBProzessorVersion4 : Datanorm5.SatzartBProzessorVersion5
{
	public SatzartBProzessorVersion4()
	{
		SatzArt = "B";
		Version = DatanormFileVersion.Version4;
	}

	public override void ImportRecord(string record, Model.Hersteller hersteller, object? context)
	{
		var felder = record.Split(';');
		var artikelErgänzung = new ArtikelErgänzung
		{
			ArtikelNr = felder[2],
			WarengrupenBezeichnung = felder[11]
		};

		DatenSätze.Add(artikelErgänzung);
    }

}
