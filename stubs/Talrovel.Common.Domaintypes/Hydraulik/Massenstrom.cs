// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity Massenstrom, a value
// held in kg/h with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes.Hydraulik
{
	public partial struct Massenstrom : IEquatable<Massenstrom>, IComparable<Massenstrom>, IComparable, IGröße<Massenstrom>
	{
		private readonly double _wert;

		public Massenstrom(double wert) { _wert = wert; }

		public static readonly Massenstrom Zero = new Massenstrom(0);
		public static Massenstrom FromKgProH(double wert) => new Massenstrom(wert * 1);
		public double InKgProH => _wert / 1;
		double IGröße<Massenstrom>.Basiswert => _wert;
		Massenstrom IGröße<Massenstrom>.AusBasiswert(double wert) => new Massenstrom(wert);

		public static Massenstrom operator +(Massenstrom a, Massenstrom b) => new Massenstrom(a._wert + b._wert);
		public static Massenstrom operator -(Massenstrom a, Massenstrom b) => new Massenstrom(a._wert - b._wert);
		public static Massenstrom operator *(Massenstrom a, double b) => new Massenstrom(a._wert * b);
		public static Massenstrom operator /(Massenstrom a, double b) => new Massenstrom(a._wert / b);
		public static double operator /(Massenstrom a, Massenstrom b) => a._wert / b._wert;
		public static bool operator <(Massenstrom a, Massenstrom b) => a._wert < b._wert;
		public static bool operator >(Massenstrom a, Massenstrom b) => a._wert > b._wert;
		public static bool operator <=(Massenstrom a, Massenstrom b) => a._wert <= b._wert;
		public static bool operator >=(Massenstrom a, Massenstrom b) => a._wert >= b._wert;
		public static bool operator ==(Massenstrom a, Massenstrom b) => a._wert == b._wert;
		public static bool operator !=(Massenstrom a, Massenstrom b) => a._wert != b._wert;

		public bool Equals(Massenstrom other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is Massenstrom other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(Massenstrom other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is Massenstrom other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " kg/h";
	}
}
