// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity Volumenstrom, a value
// held in m³/h with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes.Hydraulik
{
	public partial struct Volumenstrom : IEquatable<Volumenstrom>, IComparable<Volumenstrom>, IComparable, IGröße<Volumenstrom>
	{
		private readonly double _wert;

		public Volumenstrom(double wert) { _wert = wert; }

		public static readonly Volumenstrom Zero = new Volumenstrom(0);
		public static Volumenstrom FromM3ProH(double wert) => new Volumenstrom(wert * 1);
		public static Volumenstrom FromLtrProH(double wert) => new Volumenstrom(wert * 0.001);
		public static Volumenstrom FromLtrProMin(double wert) => new Volumenstrom(wert * 0.06);
		public static Volumenstrom FromLtrProSek(double wert) => new Volumenstrom(wert * 3.6);
		public double InM3ProH => _wert / 1;
		public double InLtrProH => _wert / 0.001;
		public double InLtrProMin => _wert / 0.06;
		public double InLtrProSek => _wert / 3.6;
		double IGröße<Volumenstrom>.Basiswert => _wert;
		Volumenstrom IGröße<Volumenstrom>.AusBasiswert(double wert) => new Volumenstrom(wert);

		public static Volumenstrom operator +(Volumenstrom a, Volumenstrom b) => new Volumenstrom(a._wert + b._wert);
		public static Volumenstrom operator -(Volumenstrom a, Volumenstrom b) => new Volumenstrom(a._wert - b._wert);
		public static Volumenstrom operator *(Volumenstrom a, double b) => new Volumenstrom(a._wert * b);
		public static Volumenstrom operator /(Volumenstrom a, double b) => new Volumenstrom(a._wert / b);
		public static double operator /(Volumenstrom a, Volumenstrom b) => a._wert / b._wert;
		public static bool operator <(Volumenstrom a, Volumenstrom b) => a._wert < b._wert;
		public static bool operator >(Volumenstrom a, Volumenstrom b) => a._wert > b._wert;
		public static bool operator <=(Volumenstrom a, Volumenstrom b) => a._wert <= b._wert;
		public static bool operator >=(Volumenstrom a, Volumenstrom b) => a._wert >= b._wert;
		public static bool operator ==(Volumenstrom a, Volumenstrom b) => a._wert == b._wert;
		public static bool operator !=(Volumenstrom a, Volumenstrom b) => a._wert != b._wert;

		public bool Equals(Volumenstrom other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is Volumenstrom other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(Volumenstrom other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is Volumenstrom other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " m³/h";
	}
}
