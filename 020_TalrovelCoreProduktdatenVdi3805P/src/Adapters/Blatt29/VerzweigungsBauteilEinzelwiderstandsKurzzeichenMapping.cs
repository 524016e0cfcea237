/*
 * Maps each branch-fitting type to the set of resistance codes its connection records must carry.
 * GetVerzweigungsBauteilTyp classifies a fitting by finding an entry whose code count equals the
 * number of records and whose codes all occur among those records. If no entry fits, it returns
 * Unknown. KreuzFormStückAdapter uses the result to decide whether to resolve its four
 * connections.
 */
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Core.Produktdaten.Vdi3805Provider.Extensions;
using Talrovel.VDI3805.Blatt29.Records;

namespace Talrovel.Core.Produktdaten.Vdi3805Provider.Adapters.Blatt29;

public class VerzweigungsBauteilEinzelwiderstandsKurzzeichenMapping
{
	/// <summary>
	/// The field is readonly, but the dictionary's contents can still be changed. Teilstrom2Räume
	/// lists kleinsterAnschlussInGerade twice. Because matching checks only whether each code is
	/// present, three records coded Gerade, Abzweig and Abzweig also match Teilstrom2Räume.
	/// </summary>
	public static readonly Dictionary<VerzweigungsBauteilTyp, EinzelwiderstandsKurzzeichen[]>
		VerzweigungsBauteilRichtungsKombinationen = new Dictionary<VerzweigungsBauteilTyp, EinzelwiderstandsKurzzeichen[]>
		{
			{
				VerzweigungsBauteilTyp.Kreuz,
				new EinzelwiderstandsKurzzeichen[6]
				{
					EinzelwiderstandsKurzzeichen.kleinstesRechteckquerschnittInGerade,
					EinzelwiderstandsKurzzeichen.groessterquerschnittInGerade,
					EinzelwiderstandsKurzzeichen.kleinstesRechteckquerschnittInAbzweig,
					EinzelwiderstandsKurzzeichen.kleinsterAnschlussInGerade,
					EinzelwiderstandsKurzzeichen.kleinsterAnschlussInAbzweig,
					EinzelwiderstandsKurzzeichen.groessterAnschlussInAbzweig
				}
			},
			{
				VerzweigungsBauteilTyp.Teilstrom2Räume,
				new EinzelwiderstandsKurzzeichen[3]
				{
					EinzelwiderstandsKurzzeichen.kleinsterAnschlussInGerade,
					EinzelwiderstandsKurzzeichen.kleinsterAnschlussInGerade,
					EinzelwiderstandsKurzzeichen.kleinsterAnschlussInAbzweig
				}
			},
			{
				VerzweigungsBauteilTyp.Teilstrom,
				new EinzelwiderstandsKurzzeichen[2]
				{
					EinzelwiderstandsKurzzeichen.kleinsterAnschlussInGerade,
					EinzelwiderstandsKurzzeichen.kleinsterAnschlussInAbzweig
				}
			},
			{
				VerzweigungsBauteilTyp.Zusammenfluss,
				new EinzelwiderstandsKurzzeichen[2]
				{
					EinzelwiderstandsKurzzeichen.groessterAnschlussInGerade,
					EinzelwiderstandsKurzzeichen.groessterAnschlussInAbzweigZusammenfluss
				}
			},
			{
				VerzweigungsBauteilTyp.Trennstelle,
				new EinzelwiderstandsKurzzeichen[2]
				{
					EinzelwiderstandsKurzzeichen.beliebigerAnschlussInGerade,
					EinzelwiderstandsKurzzeichen.beliebigerAnschlussInAbzweig
				}
			},
			{
				VerzweigungsBauteilTyp.Vereinigungsstelle,
				new EinzelwiderstandsKurzzeichen[2]
				{
					EinzelwiderstandsKurzzeichen.beliebigerAnschlussInGeradeVereinigung,
					EinzelwiderstandsKurzzeichen.beliebigerAnschlussInAbzweigVereinigung
				}
			}
		};

	public static VerzweigungsBauteilTyp GetVerzweigungsBauteilTyp(
		IEnumerable<AbmessungsbezogeneFormstückAnschlussdaten>
			abmessungsbezogeneFormstückAnschlussdaten)
	{
		// Take two records coded kleinsterAnschlussInGerade and kleinsterAnschlussInAbzweig. The
		// length filter keeps the four two-code entries, and only Teilstrom has both codes
		// present. Count() enumerates the input again for each entry.
		var passendeTypen = VerzweigungsBauteilRichtungsKombinationen
			.Where(v => v.Value.Length == abmessungsbezogeneFormstückAnschlussdaten.Count()).Where(v =>
				v.Value.All(kz =>
					abmessungsbezogeneFormstückAnschlussdaten.Any(a => a.GetEinzelwiderstandsKurzzeichen() == kz))).ToArray();
		if (passendeTypen.Any())
		{
			// If several entries match, the first one in the dictionary's enumeration order wins.
			return passendeTypen.First().Key;
		}

		// Reached when no entry matches. This includes empty input, because no entry has zero
		// codes.
		return VerzweigungsBauteilTyp.Unknown;
	}
}
