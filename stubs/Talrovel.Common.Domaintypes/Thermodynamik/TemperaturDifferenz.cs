// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity TemperaturDifferenz, a value
// held in K with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes.Thermodynamik
{
	public partial struct TemperaturDifferenz : IEquatable<TemperaturDifferenz>, IComparable<TemperaturDifferenz>, IComparable, IGröße<TemperaturDifferenz>
	{
		private readonly double _wert;

		public TemperaturDifferenz(double wert) { _wert = wert; }

		public static readonly TemperaturDifferenz Zero = new TemperaturDifferenz(0);
		public static TemperaturDifferenz FromKelvin(double wert) => new TemperaturDifferenz(wert * 1);
		public double InKelvin => _wert / 1;
		double IGröße<TemperaturDifferenz>.Basiswert => _wert;
		TemperaturDifferenz IGröße<TemperaturDifferenz>.AusBasiswert(double wert) => new TemperaturDifferenz(wert);

		public static TemperaturDifferenz operator +(TemperaturDifferenz a, TemperaturDifferenz b) => new TemperaturDifferenz(a._wert + b._wert);
		public static TemperaturDifferenz operator -(TemperaturDifferenz a, TemperaturDifferenz b) => new TemperaturDifferenz(a._wert - b._wert);
		public static TemperaturDifferenz operator *(TemperaturDifferenz a, double b) => new TemperaturDifferenz(a._wert * b);
		public static TemperaturDifferenz operator /(TemperaturDifferenz a, double b) => new TemperaturDifferenz(a._wert / b);
		public static double operator /(TemperaturDifferenz a, TemperaturDifferenz b) => a._wert / b._wert;
		public static bool operator <(TemperaturDifferenz a, TemperaturDifferenz b) => a._wert < b._wert;
		public static bool operator >(TemperaturDifferenz a, TemperaturDifferenz b) => a._wert > b._wert;
		public static bool operator <=(TemperaturDifferenz a, TemperaturDifferenz b) => a._wert <= b._wert;
		public static bool operator >=(TemperaturDifferenz a, TemperaturDifferenz b) => a._wert >= b._wert;
		public static bool operator ==(TemperaturDifferenz a, TemperaturDifferenz b) => a._wert == b._wert;
		public static bool operator !=(TemperaturDifferenz a, TemperaturDifferenz b) => a._wert != b._wert;

		public bool Equals(TemperaturDifferenz other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is TemperaturDifferenz other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(TemperaturDifferenz other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is TemperaturDifferenz other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " K";
	}
}
