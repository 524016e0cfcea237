// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic: what the product-sequence editor (052) names:
// the section-type-to-symbol mappers of the trades (they know no pipe-sequence symbol here), the component classes
// its pressure-loss check creates and asks, the product extensions of components.
using System;
using System.Collections.Generic;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Produktdaten;
using Talrovel.Core.Produktdaten.Repositories;
using Talrovel.Core.Produktdaten.RohreFormstücke;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.Services.RohrFolgen
{
	/// <summary>Maps the section types of a trade to component symbols.</summary>
	public partial interface ITeilstreckenTypToBauteilIdMapper
	{
		/// <summary>Whether the symbol is the one of a pipe sequence of the trade.</summary>
		bool IsRohrFolgeSymbolId(string symbolId);
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Services.Rohrfolgen
{
	public partial class TrinkwasserTeilstreckenTypToBauteilIdMapper : Talrovel.Core.Hydraulic.Services.RohrFolgen.ITeilstreckenTypToBauteilIdMapper
	{
		public bool IsRohrFolgeSymbolId(string symbolId) => false;
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Rohrfolgen
{
	public partial class AbwasserTeilstreckenTypToBauteilIdMapper : Talrovel.Core.Hydraulic.Services.RohrFolgen.ITeilstreckenTypToBauteilIdMapper
	{
		public bool IsRohrFolgeSymbolId(string symbolId) => false;
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Rohrfolgen
{
	public partial class HeizungsTeilstreckenTypToBauteilIdMapper : Talrovel.Core.Hydraulic.Services.RohrFolgen.ITeilstreckenTypToBauteilIdMapper
	{
		public bool IsRohrFolgeSymbolId(string symbolId) => false;
	}
}

namespace Talrovel.Core.Hydraulic.Services
{
	public partial class RegistrierteBauteilKlasse
	{
		/// <summary>Id of the trade the class is registered for.</summary>
		public string Trade { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Extensions
{
	using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;

	public static partial class BauteilMitProduktExtensions
	{
		/// <summary>The product type the component takes.</summary>
		public static Type GetProduktType(this IBauteilMitProdukt bauteil) => typeof(IProdukt);

		/// <summary>Gives the component the product of the link.</summary>
		public static void SetProduktMitProduktErmittlungsAttribut(this IBauteilMitProdukt bauteil, ITechnischeDatenRepository technischeDatenRepository, DatanormLink datanormLink)
		{
			if (bauteil is RohrnetzBauteil rohrnetzBauteil)
			{
				rohrnetzBauteil.Produkt = technischeDatenRepository.GetProdukt(datanormLink, bauteil.GetProduktType());
			}
		}
	}
}

namespace Talrovel.Core.Hydraulic.Bauteile.Einbauteile
{
	using Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile;

	/// <summary>A component with a pressure loss of its own.</summary>
	public partial interface IEinzelWiderstand
	{
		void BerechneDruckverlust(global::Talrovel.Common.Physics.Fluids.Fluid fluid, Volumenstrom volumenstrom, Temperatur temperatur, Durchmesser durchmesser, Fließrichtung fließrichtung);
	}

	/// <summary>A component whose pressure loss depends on the nominal width.</summary>
	public partial interface IBauteilMitNennweitenAbhängigerDruckverlustBerechnung
	{
	}
}

namespace Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile
{
	public enum Fließrichtung
	{
		InVorwärtsRichtung
	}

	/// <summary>The branch segment of a T piece.</summary>
	public partial class VerzweigungsSegment : RohrnetzBauteil
	{
		public void BerechneDruckverlust(global::Talrovel.Common.Physics.Fluids.Fluid fluid, Volumenstrom volumenstrom, Temperatur temperatur, Durchmesser durchmesser, EinzelwiderstandsKurzzeichen einzelwiderstandsKurzzeichen)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile
{
	/// <summary>A component made of built-in parts.</summary>
	public partial class KomplexesBauteil : RohrnetzBauteil
	{
		public IEnumerable<RohrnetzBauteil> Einbauteile { get; set; } = new RohrnetzBauteil[0];
	}

	/// <summary>A component of parts in series.</summary>
	public partial class ReihenBauteil : RohrnetzBauteil
	{
		public IEnumerable<RohrnetzBauteil> Einbauteile { get; set; } = new RohrnetzBauteil[0];
	}

	/// <summary>A reducer made of adapters.</summary>
	public partial class Reduzierstück : ReihenBauteil
	{
		public Reduzierstück(IRohrnetzBauteil[] anschlussBauteile, params GerichteterAdapter[] adapter)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Ventile
{
	public partial class AbsperrVentil : RohrnetzBauteil
	{
	}

	public partial class Rückflussverhinderer : RohrnetzBauteil
	{
	}

	public partial class RegulierVentil : RohrnetzBauteil
	{
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher
{
	public partial interface IEinzelVerbraucher
	{
	}

	public partial class TerminierungsBauteil : RohrnetzBauteil
	{
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh.ThermoBox
{
	public partial class ThermoBox : Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile.KomplexesBauteil
	{
		public new ThermoBoxMerkmale Merkmale { get; } = new ThermoBoxMerkmale();
	}

	public partial class ThermoBoxMerkmale : BauteilMerkmale
	{
		public int FestgelegteAnzahlGeräteSpitzenlast { get; set; }

		public int FestgelegteAnzahlGeräteZirkulation { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Reihenbauteile.DruckRegulierung
{
	public partial class DruckMinderer : Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile.ReihenBauteil
	{
	}

	public partial class DruckErhöhungsAnlage : Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile.ReihenBauteil
	{
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Reihenbauteile.Spülventil
{
	public partial class EntnahmeSpülventil : Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile.ReihenBauteil
	{
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Bauteile.Einbauteile
{
	public partial class AnbindungsKanal : RohrnetzBauteil
	{
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Bauteile.Verbraucher.Heizflächen
{
	public partial class HeizKörper : RohrnetzBauteil
	{
	}
}

namespace Talrovel.Core.Hydraulic.Bauteile.Trinkwasser { internal static class ProduktFolgenEditorNamespaceAnchor { } }
