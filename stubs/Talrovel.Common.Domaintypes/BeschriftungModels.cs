// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): what the label models (002-005, 050) read.
namespace Talrovel.Common.Domaintypes.Geometrie
{
	public partial struct Durchmesser
	{
		public Länge Radius => new Länge(_wert / 2);
	}
}

namespace Talrovel.Common.Domaintypes.Hydraulik
{
	/// <summary>A flow velocity in m/s.</summary>
	public partial struct StrömungsGeschwindigkeit
	{
		private readonly double _wert;

		public StrömungsGeschwindigkeit(double wert) { _wert = wert; }

		public static StrömungsGeschwindigkeit FromMeterProSekunde(double wert) => new StrömungsGeschwindigkeit(wert);
		public double InMeterProSekunde => _wert;
		public override string ToString() => _wert.ToString(System.Globalization.CultureInfo.CurrentCulture);
	}
}
