// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity Wärmeleitfähigkeit, a value
// held in W/(m·K) with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes.Thermodynamik
{
	public partial struct Wärmeleitfähigkeit : IEquatable<Wärmeleitfähigkeit>, IComparable<Wärmeleitfähigkeit>, IComparable, IGröße<Wärmeleitfähigkeit>
	{
		private readonly double _wert;

		public Wärmeleitfähigkeit(double wert) { _wert = wert; }

		public static readonly Wärmeleitfähigkeit Zero = new Wärmeleitfähigkeit(0);
		public static Wärmeleitfähigkeit FromWattProMeterUndKelvin(double wert) => new Wärmeleitfähigkeit(wert * 1);
		public double InWattProMeterUndKelvin => _wert / 1;
		double IGröße<Wärmeleitfähigkeit>.Basiswert => _wert;
		Wärmeleitfähigkeit IGröße<Wärmeleitfähigkeit>.AusBasiswert(double wert) => new Wärmeleitfähigkeit(wert);

		public static Wärmeleitfähigkeit operator +(Wärmeleitfähigkeit a, Wärmeleitfähigkeit b) => new Wärmeleitfähigkeit(a._wert + b._wert);
		public static Wärmeleitfähigkeit operator -(Wärmeleitfähigkeit a, Wärmeleitfähigkeit b) => new Wärmeleitfähigkeit(a._wert - b._wert);
		public static Wärmeleitfähigkeit operator *(Wärmeleitfähigkeit a, double b) => new Wärmeleitfähigkeit(a._wert * b);
		public static Wärmeleitfähigkeit operator /(Wärmeleitfähigkeit a, double b) => new Wärmeleitfähigkeit(a._wert / b);
		public static double operator /(Wärmeleitfähigkeit a, Wärmeleitfähigkeit b) => a._wert / b._wert;
		public static bool operator <(Wärmeleitfähigkeit a, Wärmeleitfähigkeit b) => a._wert < b._wert;
		public static bool operator >(Wärmeleitfähigkeit a, Wärmeleitfähigkeit b) => a._wert > b._wert;
		public static bool operator <=(Wärmeleitfähigkeit a, Wärmeleitfähigkeit b) => a._wert <= b._wert;
		public static bool operator >=(Wärmeleitfähigkeit a, Wärmeleitfähigkeit b) => a._wert >= b._wert;
		public static bool operator ==(Wärmeleitfähigkeit a, Wärmeleitfähigkeit b) => a._wert == b._wert;
		public static bool operator !=(Wärmeleitfähigkeit a, Wärmeleitfähigkeit b) => a._wert != b._wert;

		public bool Equals(Wärmeleitfähigkeit other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is Wärmeleitfähigkeit other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(Wärmeleitfähigkeit other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is Wärmeleitfähigkeit other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " W/(m·K)";
	}
}
