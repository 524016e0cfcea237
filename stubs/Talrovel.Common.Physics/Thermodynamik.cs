// Stand-in for the maker's Talrovel.Common.Physics (outside code): heat flow through the layers of a
// pipe wall, Q = 2πLΔT / Σ ln(ra/ri)/λ (small working replacement; no outer film resistance).
using System;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Thermodynamik;

namespace Talrovel.Common.Physics.Thermodynamik
{
	public partial class RohrMaterialSchicht
	{
		public Länge InnenRadius { get; set; }
		public Länge Wanddicke { get; set; }
		public Wärmeleitfähigkeit Lambda { get; set; }
	}

	public static partial class ThermodynamikBerechnung
	{
		public static Leistung BerechneWärmestrom(RohrMaterialSchicht[] schichten, Länge länge, TemperaturDifferenz temperaturDifferenz)
		{
			var widerstand = schichten.Where(s => s != null).Sum(s =>
				Math.Log((s.InnenRadius.InMeter + s.Wanddicke.InMeter) / s.InnenRadius.InMeter) / s.Lambda.InWattProMeterUndKelvin);
			return Leistung.FromWatt(2 * Math.PI * länge.InMeter * temperaturDifferenz.InKelvin / widerstand);
		}
	}
}
