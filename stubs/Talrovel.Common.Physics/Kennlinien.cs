// Stand-in for the maker's Talrovel.Common.Physics (outside code): characteristic curves as ordered
// pairs of values, read by linear interpolation between neighbouring points (small working replacement).
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes;

namespace Talrovel.Common.Physics.Kennlinien
{
	public partial class WertePaar
	{
		public WertePaar(double x, double y) { X = x; Y = y; }

		public double X { get; }
		public double Y { get; }
	}

	public partial class DatenReihe
	{
		public List<WertePaar> WertePaare { get; } = new List<WertePaar>();

		public void Add(WertePaar wertePaar) => WertePaare.Add(wertePaar);

		public double XMin => WertePaare.Min(w => w.X);
		public double XMax => WertePaare.Max(w => w.X);

		public double ErzeugendeFunktion(double x) => Interpolation.Linear(WertePaare.Select(w => (w.X, w.Y)).ToList(), x);
	}

	public partial class WertePaar<TX, TY>
	{
		public WertePaar(TX x, TY y) { X = x; Y = y; }

		public TX X { get; }
		public TY Y { get; }
	}

	public partial class DatenReihe<TX, TY> where TX : struct, IGröße<TX> where TY : struct, IGröße<TY>
	{
		public DatenReihe(IEnumerable<WertePaar<TX, TY>> wertePaare)
		{
			WertePaare = wertePaare.OrderBy(w => w.X.Basiswert).ToList();
		}

		public List<WertePaar<TX, TY>> WertePaare { get; }

		public TX XMin => WertePaare.First().X;
		public TX XMax => WertePaare.Last().X;

		public TY ErzeugendeFunktion(TX x) =>
			default(TY).AusBasiswert(Interpolation.Linear(WertePaare.Select(w => (w.X.Basiswert, w.Y.Basiswert)).ToList(), x.Basiswert));
	}

	internal static class Interpolation
	{
		// Linear between the neighbouring points; outside the range the end segments are extended.
		internal static double Linear(List<(double X, double Y)> punkte, double x)
		{
			var p = punkte.OrderBy(w => w.X).ToList();
			if (p.Count == 1) return p[0].Y;
			var i = 1;
			while (i < p.Count - 1 && x > p[i].X) i++;
			var (x0, y0) = p[i - 1];
			var (x1, y1) = p[i];
			return x1 == x0 ? y1 : y0 + (y1 - y0) * (x - x0) / (x1 - x0);
		}
	}
}

namespace Talrovel.Common.Physics.Generic { internal static class NamespaceAnker { } }
