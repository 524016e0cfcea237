// Stand-in for the maker's physics library Talrovel.Common.Physics: the conversion of a mass flow of a fluid into
// its volume flow at a temperature, as the heating library's heat-load take-over (028) calls it (small working
// replacement: the density of water after Thiesen's formula).
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Common.Physics.Fluids;

namespace Talrovel.Common.Physics.Extensions
{
	public static partial class FluidExtensions
	{
		public static Volumenstrom ConvertMassenstromToVolumenstrom(this Fluid fluid, Massenstrom massenstrom, Temperatur temperatur)
		{
			var t = temperatur.InGradC;
			var dichte = 1000 * (1 - (t + 288.9414) / (508929.2 * (t + 68.12963)) * (t - 3.9863) * (t - 3.9863));
			return Volumenstrom.FromM3ProH(massenstrom.InKgProH / dichte);
		}
	}
}
