// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity Fläche, a value
// held in m² with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes.Geometrie
{
	public partial struct Fläche : IEquatable<Fläche>, IComparable<Fläche>, IComparable, IGröße<Fläche>
	{
		private readonly double _wert;

		public Fläche(double wert) { _wert = wert; }

		public static readonly Fläche Zero = new Fläche(0);
		public static Fläche FromM2(double wert) => new Fläche(wert * 1);
		public double InM2 => _wert / 1;
		double IGröße<Fläche>.Basiswert => _wert;
		Fläche IGröße<Fläche>.AusBasiswert(double wert) => new Fläche(wert);

		public static Fläche operator +(Fläche a, Fläche b) => new Fläche(a._wert + b._wert);
		public static Fläche operator -(Fläche a, Fläche b) => new Fläche(a._wert - b._wert);
		public static Fläche operator *(Fläche a, double b) => new Fläche(a._wert * b);
		public static Fläche operator /(Fläche a, double b) => new Fläche(a._wert / b);
		public static double operator /(Fläche a, Fläche b) => a._wert / b._wert;
		public static bool operator <(Fläche a, Fläche b) => a._wert < b._wert;
		public static bool operator >(Fläche a, Fläche b) => a._wert > b._wert;
		public static bool operator <=(Fläche a, Fläche b) => a._wert <= b._wert;
		public static bool operator >=(Fläche a, Fläche b) => a._wert >= b._wert;
		public static bool operator ==(Fläche a, Fläche b) => a._wert == b._wert;
		public static bool operator !=(Fläche a, Fläche b) => a._wert != b._wert;

		public bool Equals(Fläche other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is Fläche other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(Fläche other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is Fläche other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " m²";
	}
}
