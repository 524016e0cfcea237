// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity Leistung, a value
// held in W with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes
{
	[Serializable]
	public partial struct Leistung : IEquatable<Leistung>, IComparable<Leistung>, IComparable, IGröße<Leistung>
	{
		private readonly double _wert;

		public Leistung(double wert) { _wert = wert; }

		public static readonly Leistung Zero = new Leistung(0);
		public static Leistung FromWatt(double wert) => new Leistung(wert * 1);
		public static Leistung FromKW(double wert) => new Leistung(wert * 1000);
		public double InWatt => _wert / 1;
		public double InKW => _wert / 1000;
		double IGröße<Leistung>.Basiswert => _wert;
		Leistung IGröße<Leistung>.AusBasiswert(double wert) => new Leistung(wert);

		public static Leistung operator +(Leistung a, Leistung b) => new Leistung(a._wert + b._wert);
		public static Leistung operator -(Leistung a, Leistung b) => new Leistung(a._wert - b._wert);
		public static Leistung operator *(Leistung a, double b) => new Leistung(a._wert * b);
		public static Leistung operator /(Leistung a, double b) => new Leistung(a._wert / b);
		public static double operator /(Leistung a, Leistung b) => a._wert / b._wert;
		public static bool operator <(Leistung a, Leistung b) => a._wert < b._wert;
		public static bool operator >(Leistung a, Leistung b) => a._wert > b._wert;
		public static bool operator <=(Leistung a, Leistung b) => a._wert <= b._wert;
		public static bool operator >=(Leistung a, Leistung b) => a._wert >= b._wert;
		public static bool operator ==(Leistung a, Leistung b) => a._wert == b._wert;
		public static bool operator !=(Leistung a, Leistung b) => a._wert != b._wert;

		public bool Equals(Leistung other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is Leistung other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(Leistung other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is Leistung other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " W";
	}
}
