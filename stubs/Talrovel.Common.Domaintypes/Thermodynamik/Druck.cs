// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity Druck, a value
// held in Pa with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes.Thermodynamik
{
	public partial struct Druck : IEquatable<Druck>, IComparable<Druck>, IComparable, IGröße<Druck>
	{
		private readonly double _wert;

		public Druck(double wert) { _wert = wert; }

		public static readonly Druck Zero = new Druck(0);
		public static Druck FromPa(double wert) => new Druck(wert * 1);
		public static Druck FromHPa(double wert) => new Druck(wert * 100);
		public static Druck FromBar(double wert) => new Druck(wert * 100000);
		public double InPa => _wert / 1;
		public double InHPa => _wert / 100;
		public double InBar => _wert / 100000;
		double IGröße<Druck>.Basiswert => _wert;
		Druck IGröße<Druck>.AusBasiswert(double wert) => new Druck(wert);

		public static Druck operator +(Druck a, Druck b) => new Druck(a._wert + b._wert);
		public static Druck operator -(Druck a, Druck b) => new Druck(a._wert - b._wert);
		public static Druck operator *(Druck a, double b) => new Druck(a._wert * b);
		public static Druck operator /(Druck a, double b) => new Druck(a._wert / b);
		public static double operator /(Druck a, Druck b) => a._wert / b._wert;
		public static bool operator <(Druck a, Druck b) => a._wert < b._wert;
		public static bool operator >(Druck a, Druck b) => a._wert > b._wert;
		public static bool operator <=(Druck a, Druck b) => a._wert <= b._wert;
		public static bool operator >=(Druck a, Druck b) => a._wert >= b._wert;
		public static bool operator ==(Druck a, Druck b) => a._wert == b._wert;
		public static bool operator !=(Druck a, Druck b) => a._wert != b._wert;

		public bool Equals(Druck other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is Druck other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(Druck other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is Druck other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " Pa";
	}
}
