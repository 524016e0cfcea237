// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity RWert (pipe friction pressure
// gradient), a value held in Pa/m with the factory and unit property the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes.Hydraulik
{
	public partial struct RWert : IEquatable<RWert>
	{
		private readonly double _wert;

		public RWert(double wert) { _wert = wert; }

		public static RWert FromHPaProM(double wert) => new RWert(wert * 100);
		public double InHPaProM => _wert / 100;

		public bool Equals(RWert other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is RWert other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public override string ToString() => _wert + " Pa/m";
	}
}
