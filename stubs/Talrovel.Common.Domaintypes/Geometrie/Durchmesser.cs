// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity Durchmesser, a value
// held in m with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes.Geometrie
{
	public partial struct Durchmesser : IEquatable<Durchmesser>, IComparable<Durchmesser>, IComparable, IGröße<Durchmesser>
	{
		private readonly double _wert;

		public Durchmesser(double wert) { _wert = wert; }

		public static readonly Durchmesser Zero = new Durchmesser(0);
		public static Durchmesser FromMeter(double wert) => new Durchmesser(wert * 1);
		public static Durchmesser FromMilliMeter(double wert) => new Durchmesser(wert * 0.001);
		public double InMeter => _wert / 1;
		public double InMilliMeter => _wert / 0.001;
		double IGröße<Durchmesser>.Basiswert => _wert;
		Durchmesser IGröße<Durchmesser>.AusBasiswert(double wert) => new Durchmesser(wert);

		public static Durchmesser operator +(Durchmesser a, Durchmesser b) => new Durchmesser(a._wert + b._wert);
		public static Durchmesser operator -(Durchmesser a, Durchmesser b) => new Durchmesser(a._wert - b._wert);
		public static Durchmesser operator *(Durchmesser a, double b) => new Durchmesser(a._wert * b);
		public static Durchmesser operator /(Durchmesser a, double b) => new Durchmesser(a._wert / b);
		public static double operator /(Durchmesser a, Durchmesser b) => a._wert / b._wert;
		public static bool operator <(Durchmesser a, Durchmesser b) => a._wert < b._wert;
		public static bool operator >(Durchmesser a, Durchmesser b) => a._wert > b._wert;
		public static bool operator <=(Durchmesser a, Durchmesser b) => a._wert <= b._wert;
		public static bool operator >=(Durchmesser a, Durchmesser b) => a._wert >= b._wert;
		public static bool operator ==(Durchmesser a, Durchmesser b) => a._wert == b._wert;
		public static bool operator !=(Durchmesser a, Durchmesser b) => a._wert != b._wert;

		public bool Equals(Durchmesser other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is Durchmesser other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(Durchmesser other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is Durchmesser other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " m";
	}
}
