// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity Masse, a value
// held in kg with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes
{
	public partial struct Masse : IEquatable<Masse>, IComparable<Masse>, IComparable, IGröße<Masse>
	{
		private readonly double _wert;

		public Masse(double wert) { _wert = wert; }

		public static readonly Masse Zero = new Masse(0);
		public static Masse FromKg(double wert) => new Masse(wert * 1);
		public double InKg => _wert / 1;
		double IGröße<Masse>.Basiswert => _wert;
		Masse IGröße<Masse>.AusBasiswert(double wert) => new Masse(wert);

		public static Masse operator +(Masse a, Masse b) => new Masse(a._wert + b._wert);
		public static Masse operator -(Masse a, Masse b) => new Masse(a._wert - b._wert);
		public static Masse operator *(Masse a, double b) => new Masse(a._wert * b);
		public static Masse operator /(Masse a, double b) => new Masse(a._wert / b);
		public static double operator /(Masse a, Masse b) => a._wert / b._wert;
		public static bool operator <(Masse a, Masse b) => a._wert < b._wert;
		public static bool operator >(Masse a, Masse b) => a._wert > b._wert;
		public static bool operator <=(Masse a, Masse b) => a._wert <= b._wert;
		public static bool operator >=(Masse a, Masse b) => a._wert >= b._wert;
		public static bool operator ==(Masse a, Masse b) => a._wert == b._wert;
		public static bool operator !=(Masse a, Masse b) => a._wert != b._wert;

		public bool Equals(Masse other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is Masse other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(Masse other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is Masse other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " kg";
	}
}
