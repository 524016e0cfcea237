/*
 * Holds a pair of connection-form identifiers and a list of compatibility groups. It decides
 * whether two connection-type strings count as compatible.
 */
using System.Linq;
using Talrovel.Core.Produktdaten.Anschlüsse;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Extensions;
namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29;

public class AnschlussformKombination
{
	public AnschlussFormKennung Anschluss1 { get; set; }

	public AnschlussFormKennung Anschluss2 { get; set; }

	public bool SindKompatibleVerbindungsArten(string verbindungsArt1, string verbindungsArt2)
	{
		// Equal strings are compatible no matter what the groups say, and this includes two nulls.
		var kompatibel = verbindungsArt1 == verbindungsArt2;
		if (!kompatibel)
		{
			foreach (var gruppe in KompatibleVerbindungsArten)
			{
				// Each group is one '|'-separated string. With the group "A|B", the pair ("A","B")
				// is compatible, but ("A","C") is not.
				var gruppenArten = gruppe.Split(new[] { '|' });
				kompatibel = gruppenArten.Contains(verbindungsArt1) && gruppenArten.Contains(verbindungsArt2);
				if (kompatibel)
				{
					break;
				}
			}
		}

		return kompatibel;
	}

	/// <summary>
	/// With the empty default, only identical strings are compatible.
	/// </summary>
	public string[] KompatibleVerbindungsArten { get; set; } = new string[0];
}
