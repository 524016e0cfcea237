/*
 * Holds an article number and a product group designation taken from one B record.
 */
namespace Talrovel.Core.Datanorm.Services.Import.Datanorm4;

public class ArtikelErgänzung
{
	public string ArtikelNr { get; set; }

	public string WarengrupenBezeichnung { get; set; }
}
