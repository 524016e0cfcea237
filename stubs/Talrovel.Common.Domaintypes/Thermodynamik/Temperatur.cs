// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity Temperatur, a value
// held in °C with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes.Thermodynamik
{
	[Serializable]
	public partial struct Temperatur : IEquatable<Temperatur>, IComparable<Temperatur>, IComparable, IGröße<Temperatur>
	{
		private readonly double _wert;

		public Temperatur(double wert) { _wert = wert; }

		public static readonly Temperatur Zero = new Temperatur(0);
		public static Temperatur FromGradC(double wert) => new Temperatur(wert * 1);
		public double InGradC => _wert / 1;
		double IGröße<Temperatur>.Basiswert => _wert;
		Temperatur IGröße<Temperatur>.AusBasiswert(double wert) => new Temperatur(wert);

		public static Temperatur operator +(Temperatur a, Temperatur b) => new Temperatur(a._wert + b._wert);
		public static Temperatur operator -(Temperatur a, Temperatur b) => new Temperatur(a._wert - b._wert);
		public static Temperatur operator *(Temperatur a, double b) => new Temperatur(a._wert * b);
		public static Temperatur operator /(Temperatur a, double b) => new Temperatur(a._wert / b);
		public static double operator /(Temperatur a, Temperatur b) => a._wert / b._wert;
		public static bool operator <(Temperatur a, Temperatur b) => a._wert < b._wert;
		public static bool operator >(Temperatur a, Temperatur b) => a._wert > b._wert;
		public static bool operator <=(Temperatur a, Temperatur b) => a._wert <= b._wert;
		public static bool operator >=(Temperatur a, Temperatur b) => a._wert >= b._wert;
		public static bool operator ==(Temperatur a, Temperatur b) => a._wert == b._wert;
		public static bool operator !=(Temperatur a, Temperatur b) => a._wert != b._wert;

		public bool Equals(Temperatur other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is Temperatur other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(Temperatur other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is Temperatur other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " °C";
	}
}
