// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity Wärmeübertragungskoeffizient, a value
// held in W/(m²·K) with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes.Thermodynamik
{
	public partial struct Wärmeübertragungskoeffizient : IEquatable<Wärmeübertragungskoeffizient>, IComparable<Wärmeübertragungskoeffizient>, IComparable, IGröße<Wärmeübertragungskoeffizient>
	{
		private readonly double _wert;

		public Wärmeübertragungskoeffizient(double wert) { _wert = wert; }

		public static readonly Wärmeübertragungskoeffizient Zero = new Wärmeübertragungskoeffizient(0);
		public static Wärmeübertragungskoeffizient FromWattProM2UndKelvin(double wert) => new Wärmeübertragungskoeffizient(wert * 1);
		public double InWattProM2UndKelvin => _wert / 1;
		double IGröße<Wärmeübertragungskoeffizient>.Basiswert => _wert;
		Wärmeübertragungskoeffizient IGröße<Wärmeübertragungskoeffizient>.AusBasiswert(double wert) => new Wärmeübertragungskoeffizient(wert);

		public static Wärmeübertragungskoeffizient operator +(Wärmeübertragungskoeffizient a, Wärmeübertragungskoeffizient b) => new Wärmeübertragungskoeffizient(a._wert + b._wert);
		public static Wärmeübertragungskoeffizient operator -(Wärmeübertragungskoeffizient a, Wärmeübertragungskoeffizient b) => new Wärmeübertragungskoeffizient(a._wert - b._wert);
		public static Wärmeübertragungskoeffizient operator *(Wärmeübertragungskoeffizient a, double b) => new Wärmeübertragungskoeffizient(a._wert * b);
		public static Wärmeübertragungskoeffizient operator /(Wärmeübertragungskoeffizient a, double b) => new Wärmeübertragungskoeffizient(a._wert / b);
		public static double operator /(Wärmeübertragungskoeffizient a, Wärmeübertragungskoeffizient b) => a._wert / b._wert;
		public static bool operator <(Wärmeübertragungskoeffizient a, Wärmeübertragungskoeffizient b) => a._wert < b._wert;
		public static bool operator >(Wärmeübertragungskoeffizient a, Wärmeübertragungskoeffizient b) => a._wert > b._wert;
		public static bool operator <=(Wärmeübertragungskoeffizient a, Wärmeübertragungskoeffizient b) => a._wert <= b._wert;
		public static bool operator >=(Wärmeübertragungskoeffizient a, Wärmeübertragungskoeffizient b) => a._wert >= b._wert;
		public static bool operator ==(Wärmeübertragungskoeffizient a, Wärmeübertragungskoeffizient b) => a._wert == b._wert;
		public static bool operator !=(Wärmeübertragungskoeffizient a, Wärmeübertragungskoeffizient b) => a._wert != b._wert;

		public bool Equals(Wärmeübertragungskoeffizient other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is Wärmeübertragungskoeffizient other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(Wärmeübertragungskoeffizient other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is Wärmeübertragungskoeffizient other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " W/(m²·K)";
	}
}
