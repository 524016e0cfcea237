// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity Winkel, a value
// held in ° with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes.Geometrie
{
	public partial struct Winkel : IEquatable<Winkel>, IComparable<Winkel>, IComparable, IGröße<Winkel>
	{
		private readonly double _wert;

		public Winkel(double wert) { _wert = wert; }

		public static readonly Winkel Zero = new Winkel(0);
		public static Winkel FromGrad(double wert) => new Winkel(wert * 1);
		public double InGrad => _wert / 1;
		double IGröße<Winkel>.Basiswert => _wert;
		Winkel IGröße<Winkel>.AusBasiswert(double wert) => new Winkel(wert);

		public static Winkel operator +(Winkel a, Winkel b) => new Winkel(a._wert + b._wert);
		public static Winkel operator -(Winkel a, Winkel b) => new Winkel(a._wert - b._wert);
		public static Winkel operator *(Winkel a, double b) => new Winkel(a._wert * b);
		public static Winkel operator /(Winkel a, double b) => new Winkel(a._wert / b);
		public static double operator /(Winkel a, Winkel b) => a._wert / b._wert;
		public static bool operator <(Winkel a, Winkel b) => a._wert < b._wert;
		public static bool operator >(Winkel a, Winkel b) => a._wert > b._wert;
		public static bool operator <=(Winkel a, Winkel b) => a._wert <= b._wert;
		public static bool operator >=(Winkel a, Winkel b) => a._wert >= b._wert;
		public static bool operator ==(Winkel a, Winkel b) => a._wert == b._wert;
		public static bool operator !=(Winkel a, Winkel b) => a._wert != b._wert;

		public bool Equals(Winkel other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is Winkel other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(Winkel other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is Winkel other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " °";
	}
}
