// Stand-in for WPF's PresentationCore under Mono (runtime only): the colour type and the named colours that the
// hydraulic view models (040) and the accentuation stand-in use to highlight drawing objects, the brush type of
// the flow-path colour.
namespace System.Windows.Media
{
	public partial struct Color : IEquatable<Color>
	{
		public byte A { get; set; }
		public byte R { get; set; }
		public byte G { get; set; }
		public byte B { get; set; }

		public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color { A = a, R = r, G = g, B = b };

		public static Color FromRgb(byte r, byte g, byte b) => FromArgb(255, r, g, b);

		public bool Equals(Color other) => A == other.A && R == other.R && G == other.G && B == other.B;
		public override bool Equals(object obj) => obj is Color c && Equals(c);
		public override int GetHashCode() => (A << 24) | (R << 16) | (G << 8) | B;
		public static bool operator ==(Color a, Color b) => a.Equals(b);
		public static bool operator !=(Color a, Color b) => !a.Equals(b);
	}

	public abstract partial class Brush
	{
	}

	public static partial class Colors
	{
		public static Color Red => Color.FromRgb(255, 0, 0);
		public static Color Orange => Color.FromRgb(255, 165, 0);
		public static Color Blue => Color.FromRgb(0, 0, 255);
		public static Color LightGray => Color.FromRgb(211, 211, 211);
	}
}
