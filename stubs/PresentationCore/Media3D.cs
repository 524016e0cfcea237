// Stand-in for WPF's PresentationCore under Mono: the 3D point (System.Windows.Media.Media3D.Point3D) that the
// pipe-network model and the hydraulic parts keep node positions in, the keyboard state (no key is held: there is no
// keyboard in the console host) with the key event the property grids name, and the colour type the CAD part's
// highlighting keeps (empty, so its classes load).
using System.Globalization;
using System.Windows.Input;

namespace System.Windows.Media.Media3D
{
	[Serializable]
	public partial struct Point3D : IFormattable
	{
		private double _x;
		private double _y;
		private double _z;

		public Point3D(double x, double y, double z)
		{
			_x = x;
			_y = y;
			_z = z;
		}

		public double X { get => _x; set => _x = value; }
		public double Y { get => _y; set => _y = value; }
		public double Z { get => _z; set => _z = value; }

		public static bool operator ==(Point3D a, Point3D b) => a._x == b._x && a._y == b._y && a._z == b._z;
		public static bool operator !=(Point3D a, Point3D b) => !(a == b);

		public override bool Equals(object obj) => obj is Point3D other && this == other;
		public override int GetHashCode() => _x.GetHashCode() ^ _y.GetHashCode() ^ _z.GetHashCode();

		/// <summary>"x,y,z" (separator ';' where the culture writes decimals with a comma).</summary>
		public string ToString(string format, IFormatProvider provider)
		{
			var separator = NumberFormatInfo.GetInstance(provider).NumberDecimalSeparator == "," ? ";" : ",";
			return string.Join(separator, _x.ToString(format, provider), _y.ToString(format, provider), _z.ToString(format, provider));
		}

		public string ToString(IFormatProvider provider) => ToString(null, provider);

		public override string ToString() => ToString(null, null);

		/// <summary>Reads "x,y,z" written with the invariant culture.</summary>
		public static Point3D Parse(string source)
		{
			var parts = source.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length != 3)
			{
				throw new FormatException($"'{source}' ist kein Punkt.");
			}
			return new Point3D(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture), double.Parse(parts[2], CultureInfo.InvariantCulture));
		}
	}
}

namespace System.Windows.Media
{
	public partial struct Color
	{
	}
}

namespace System.Windows.Input
{
	public static partial class Keyboard
	{
		public static ModifierKeys Modifiers => ModifierKeys.None;
	}

	/// <summary>A key pressed or released (none on the console; the property grids name the handler's type).</summary>
	public partial class KeyEventArgs : EventArgs
	{
		public Key Key { get; set; }
	}

	public delegate void KeyEventHandler(object sender, KeyEventArgs e);
}
