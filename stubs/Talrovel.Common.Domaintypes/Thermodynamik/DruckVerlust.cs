// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the quantity DruckVerlust, a value
// held in Pa with the factories, unit properties and operators the repo's code uses.
using System;

namespace Talrovel.Common.Domaintypes.Thermodynamik
{
	public partial struct DruckVerlust : IEquatable<DruckVerlust>, IComparable<DruckVerlust>, IComparable, IGröße<DruckVerlust>
	{
		private readonly double _wert;

		public DruckVerlust(double wert) { _wert = wert; }

		public static readonly DruckVerlust Zero = new DruckVerlust(0);
		public static DruckVerlust FromPa(double wert) => new DruckVerlust(wert * 1);
		public static DruckVerlust FromHPa(double wert) => new DruckVerlust(wert * 100);
		public static DruckVerlust FromBar(double wert) => new DruckVerlust(wert * 100000);
		public double InPa => _wert / 1;
		public double InHPa => _wert / 100;
		public double InBar => _wert / 100000;
		double IGröße<DruckVerlust>.Basiswert => _wert;
		DruckVerlust IGröße<DruckVerlust>.AusBasiswert(double wert) => new DruckVerlust(wert);

		public static DruckVerlust operator +(DruckVerlust a, DruckVerlust b) => new DruckVerlust(a._wert + b._wert);
		public static DruckVerlust operator -(DruckVerlust a, DruckVerlust b) => new DruckVerlust(a._wert - b._wert);
		public static DruckVerlust operator *(DruckVerlust a, double b) => new DruckVerlust(a._wert * b);
		public static DruckVerlust operator /(DruckVerlust a, double b) => new DruckVerlust(a._wert / b);
		public static double operator /(DruckVerlust a, DruckVerlust b) => a._wert / b._wert;
		public static bool operator <(DruckVerlust a, DruckVerlust b) => a._wert < b._wert;
		public static bool operator >(DruckVerlust a, DruckVerlust b) => a._wert > b._wert;
		public static bool operator <=(DruckVerlust a, DruckVerlust b) => a._wert <= b._wert;
		public static bool operator >=(DruckVerlust a, DruckVerlust b) => a._wert >= b._wert;
		public static bool operator ==(DruckVerlust a, DruckVerlust b) => a._wert == b._wert;
		public static bool operator !=(DruckVerlust a, DruckVerlust b) => a._wert != b._wert;

		public bool Equals(DruckVerlust other) => _wert.Equals(other._wert);
		public override bool Equals(object obj) => obj is DruckVerlust other && Equals(other);
		public override int GetHashCode() => _wert.GetHashCode();
		public int CompareTo(DruckVerlust other) => _wert.CompareTo(other._wert);
		public int CompareTo(object obj) => obj is DruckVerlust other ? CompareTo(other) : 1;
		public override string ToString() => _wert + " Pa";
	}
}
