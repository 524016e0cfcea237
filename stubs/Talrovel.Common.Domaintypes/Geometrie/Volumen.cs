// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity Volumen, a value
// held in m³ with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes.Geometrie
{
	[Serializable]
	public partial struct Volumen : IEquatable<Volumen>, IComparable<Volumen>, IComparable, IGröße<Volumen>
	{
		private readonly double _wert;

		public Volumen(double wert) { _wert = wert; }

		public static readonly Volumen Zero = new Volumen(0);
		public static Volumen FromM3(double wert) => new Volumen(wert * 1);
		public static Volumen FromLtr(double wert) => new Volumen(wert * 0.001);
		public double InM3 => _wert / 1;
		public double InLtr => _wert / 0.001;
		double IGröße<Volumen>.Basiswert => _wert;
		Volumen IGröße<Volumen>.AusBasiswert(double wert) => new Volumen(wert);

		public static Volumen operator +(Volumen a, Volumen b) => new Volumen(a._wert + b._wert);
		public static Volumen operator -(Volumen a, Volumen b) => new Volumen(a._wert - b._wert);
		public static Volumen operator *(Volumen a, double b) => new Volumen(a._wert * b);
		public static Volumen operator /(Volumen a, double b) => new Volumen(a._wert / b);
		public static double operator /(Volumen a, Volumen b) => a._wert / b._wert;
		public static bool operator <(Volumen a, Volumen b) => a._wert < b._wert;
		public static bool operator >(Volumen a, Volumen b) => a._wert > b._wert;
		public static bool operator <=(Volumen a, Volumen b) => a._wert <= b._wert;
		public static bool operator >=(Volumen a, Volumen b) => a._wert >= b._wert;
		public static bool operator ==(Volumen a, Volumen b) => a._wert == b._wert;
		public static bool operator !=(Volumen a, Volumen b) => a._wert != b._wert;

		public bool Equals(Volumen other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is Volumen other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(Volumen other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is Volumen other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " m³";
	}
}
