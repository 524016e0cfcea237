// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity KvWert, a value
// held in m³/h with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes.Hydraulik
{
	public partial struct KvWert : IEquatable<KvWert>, IComparable<KvWert>, IComparable, IGröße<KvWert>
	{
		private readonly double _wert;

		public KvWert(double wert) { _wert = wert; }

		public static readonly KvWert Zero = new KvWert(0);
		public static KvWert FromM3ProH(double wert) => new KvWert(wert * 1);
		public double InM3ProH => _wert / 1;
		double IGröße<KvWert>.Basiswert => _wert;
		KvWert IGröße<KvWert>.AusBasiswert(double wert) => new KvWert(wert);

		public static KvWert operator +(KvWert a, KvWert b) => new KvWert(a._wert + b._wert);
		public static KvWert operator -(KvWert a, KvWert b) => new KvWert(a._wert - b._wert);
		public static KvWert operator *(KvWert a, double b) => new KvWert(a._wert * b);
		public static KvWert operator /(KvWert a, double b) => new KvWert(a._wert / b);
		public static double operator /(KvWert a, KvWert b) => a._wert / b._wert;
		public static bool operator <(KvWert a, KvWert b) => a._wert < b._wert;
		public static bool operator >(KvWert a, KvWert b) => a._wert > b._wert;
		public static bool operator <=(KvWert a, KvWert b) => a._wert <= b._wert;
		public static bool operator >=(KvWert a, KvWert b) => a._wert >= b._wert;
		public static bool operator ==(KvWert a, KvWert b) => a._wert == b._wert;
		public static bool operator !=(KvWert a, KvWert b) => a._wert != b._wert;

		public bool Equals(KvWert other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is KvWert other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(KvWert other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is KvWert other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " m³/h";
	}
}
