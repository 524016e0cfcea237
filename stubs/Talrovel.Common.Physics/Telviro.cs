// Stand-in for the maker's Talrovel.Common.Physics (outside code): the parameter set of the plate heat
// exchanger calculation (plain stand-in, holds what it is given).
using System;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Thermodynamik;

namespace Talrovel.Common.Physics.WärmetauscherBerechnung.Telviro
{
	public partial class WärmetauscherBerechnungNachTelviroParameter
	{
		public WärmetauscherBerechnungNachTelviroParameter(int? anzahlPlatten, Fläche plattenFläche, Wärmeleitfähigkeit wärmeleitfähigkeit,
			Länge plattenDicke, Fläche querschnitt, Func<double, Wärmeübertragungskoeffizient> wärmeübertragungskoeffizient)
		{
			AnzahlPlatten = anzahlPlatten;
			PlattenFläche = plattenFläche;
			Wärmeleitfähigkeit = wärmeleitfähigkeit;
			PlattenDicke = plattenDicke;
			Querschnitt = querschnitt;
			Wärmeübertragungskoeffizient = wärmeübertragungskoeffizient;
		}

		public int? AnzahlPlatten { get; }
		public Fläche PlattenFläche { get; }
		public Wärmeleitfähigkeit Wärmeleitfähigkeit { get; }
		public Länge PlattenDicke { get; }
		public Fläche Querschnitt { get; }
		public Func<double, Wärmeübertragungskoeffizient> Wärmeübertragungskoeffizient { get; }
	}
}
