// Stand-in for the maker's Talrovel.Common.Physics (outside code): the Kv relation Δp = (V̇/Kv)² bar
// (V̇ in m³/h), as a small working replacement.
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;

namespace Talrovel.Common.Physics.Hydraulics
{
	public static partial class HydraulicCalculator
	{
		public static DruckVerlust BerechneDruckverlust(KvWert kvWert, Volumenstrom volumenstrom)
		{
			var q = volumenstrom.InM3ProH / kvWert.InM3ProH;
			return DruckVerlust.FromBar(q * q);
		}

		public static KvWert BerechneKvWert(DruckVerlust druckVerlust, Volumenstrom volumenstrom) =>
			KvWert.FromM3ProH(volumenstrom.InM3ProH / System.Math.Sqrt(druckVerlust.InBar));
	}
}
