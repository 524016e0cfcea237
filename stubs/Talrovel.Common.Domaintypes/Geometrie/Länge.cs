// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity Länge, a value
// held in m with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes.Geometrie
{
	public partial struct Länge : IEquatable<Länge>, IComparable<Länge>, IComparable, IGröße<Länge>
	{
		private readonly double _wert;

		public Länge(double wert) { _wert = wert; }

		public static readonly Länge Zero = new Länge(0);
		public static Länge FromMeter(double wert) => new Länge(wert * 1);
		public static Länge FromMilliMeter(double wert) => new Länge(wert * 0.001);
		public double InMeter => _wert / 1;
		public double InMilliMeter => _wert / 0.001;
		double IGröße<Länge>.Basiswert => _wert;
		Länge IGröße<Länge>.AusBasiswert(double wert) => new Länge(wert);

		public static Länge operator +(Länge a, Länge b) => new Länge(a._wert + b._wert);
		public static Länge operator -(Länge a, Länge b) => new Länge(a._wert - b._wert);
		public static Länge operator *(Länge a, double b) => new Länge(a._wert * b);
		public static Länge operator /(Länge a, double b) => new Länge(a._wert / b);
		public static double operator /(Länge a, Länge b) => a._wert / b._wert;
		public static bool operator <(Länge a, Länge b) => a._wert < b._wert;
		public static bool operator >(Länge a, Länge b) => a._wert > b._wert;
		public static bool operator <=(Länge a, Länge b) => a._wert <= b._wert;
		public static bool operator >=(Länge a, Länge b) => a._wert >= b._wert;
		public static bool operator ==(Länge a, Länge b) => a._wert == b._wert;
		public static bool operator !=(Länge a, Länge b) => a._wert != b._wert;

		public bool Equals(Länge other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is Länge other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(Länge other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is Länge other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " m";
	}
}
