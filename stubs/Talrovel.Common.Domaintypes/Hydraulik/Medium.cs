// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the media a product is rated for.
namespace Talrovel.Common.Domaintypes.Hydraulik
{
	public enum Medium
	{
		Trinkwasser,
		Kaltwasser,
		Warmwasser8060,
		Heißwasser,
		HeizungswasserVorlauf,
		HeizungswasserRücklauf,
		nurfürVorhandenseinUnterscheidung,
		// Medium of a connection not (yet) known (hydraulic base parts 034-038).
		Undefined,
		Unbekannt,
		// Waste-water media (hydraulic view models 040).
		Abwasser,
		Schmutzwasser,
		Flüssigdung,
		// Media of the drinking-water section options (persistence part 037).
		Wasser,
		Zirkulation,
		// Media of the drinking-water trade (044, 047).
		Trinkwarmwasser,
		Nichttrinkwasser,
		Heizung,
		TrinkwasserZirkulation,
		// Media of the waste-water trade (023, 026).
		Regenwasser,
		Mischwasser,
		Einleitung,
		Lüftung,
		// Media of the UPW export (048).
		TWW,
		TWWZ,
		TWWP,
		EV,
		EVR,
		G,
		Druckluft,
		Kaelte,
		KaelteRuecklauf,
		Solar,
		UW,
		RW,
		Unbestimmt,
		// Media of the drinking-water label models (005).
		Pwc,
		Pwh,
		Zirkulationswarmwasser,
		Zirkulationskaltwasser
	}
}
