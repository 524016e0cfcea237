// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity ZetaWert, a value
// held in 1 with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes.Hydraulik
{
	public partial struct ZetaWert : IEquatable<ZetaWert>, IComparable<ZetaWert>, IComparable, IGröße<ZetaWert>
	{
		private readonly double _wert;

		public ZetaWert(double wert) { _wert = wert; }

		public static readonly ZetaWert Zero = new ZetaWert(0);
		double IGröße<ZetaWert>.Basiswert => _wert;
		ZetaWert IGröße<ZetaWert>.AusBasiswert(double wert) => new ZetaWert(wert);

		public static ZetaWert operator +(ZetaWert a, ZetaWert b) => new ZetaWert(a._wert + b._wert);
		public static ZetaWert operator -(ZetaWert a, ZetaWert b) => new ZetaWert(a._wert - b._wert);
		public static ZetaWert operator *(ZetaWert a, double b) => new ZetaWert(a._wert * b);
		public static ZetaWert operator /(ZetaWert a, double b) => new ZetaWert(a._wert / b);
		public static double operator /(ZetaWert a, ZetaWert b) => a._wert / b._wert;
		public static bool operator <(ZetaWert a, ZetaWert b) => a._wert < b._wert;
		public static bool operator >(ZetaWert a, ZetaWert b) => a._wert > b._wert;
		public static bool operator <=(ZetaWert a, ZetaWert b) => a._wert <= b._wert;
		public static bool operator >=(ZetaWert a, ZetaWert b) => a._wert >= b._wert;
		public static bool operator ==(ZetaWert a, ZetaWert b) => a._wert == b._wert;
		public static bool operator !=(ZetaWert a, ZetaWert b) => a._wert != b._wert;

		public bool Equals(ZetaWert other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is ZetaWert other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(ZetaWert other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is ZetaWert other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " 1";
	}
}
