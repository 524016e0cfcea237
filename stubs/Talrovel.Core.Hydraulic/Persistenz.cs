// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic: what the persistence part (037) names: the types
// of its persistence maps (result, network and options models: plain classes, most without members), the pumps, the
// insulation of a section, the pipe-sequence provider (no pipe sequences known here), the front-wall system of the
// options, and the component and insulation products looked up in the product data.
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.BauteilLibrary.Model.Produktfolgen;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;
using Talrovel.Core.Products;

namespace Talrovel.Core.Hydraulic
{
	[Serializable] public partial class HydraulischesNetz { }
}

namespace Talrovel.Core.Hydraulic.Contracts
{
	internal static class PersistenzNamespaceAnchor { }
}

namespace Talrovel.Core.Hydraulic.Model
{
	[Serializable] public partial class AuslegungsErgebnis { }

	public partial class ErgebnisModell
	{
		/// <summary>The messages of the calculation.</summary>
		public Talrovel.Common.UiServices.Messages.IMessage[] Messages { get; set; } = new Talrovel.Common.UiServices.Messages.IMessage[0];
	}

	[Serializable]
	public partial class AuslegungsGründe
	{
		[Serializable] public partial class AuslegungsGrund { }
	}
}

namespace Talrovel.Core.Hydraulic.RohrConfiguration.Model
{
	/// <summary>The insulation of the sections of a section type.</summary>
	[Serializable]
	public partial class Dämmung
	{
		public DämmstoffBerechnungsArt DämmstoffBerechnungsArt { get; set; }

		public string FestgelegteProduktfolgeId { get; set; }

		public Dämmung Clone() => (Dämmung)MemberwiseClone();
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	public partial class FestgelegteDämmung
	{
		public DämmstoffBerechnungsArt DämmstoffBerechnungsArt { get; set; }

		/// <summary>The product sequence of the fixed insulation (throws when the product data do not have it).</summary>
		public Produktfolge TryGetProduktfolge(IProduktfolgeProvider produktfolgeProvider, TeilstreckenTyp teilstreckenTyp)
			=> produktfolgeProvider.GetProduktfolge(FestgelegteProduktfolgeId);
	}

	[Serializable] public partial class Ringleitung { }
}

namespace Talrovel.Core.Hydraulic.Bauteile.Einbauteile
{
	/// <summary>A pump.</summary>
	[Serializable]
	public partial class Pumpe : Einbauteil, IBauteilMitFixemProdukt
	{
	}

	[Serializable] public partial class VentilEinstellung { }

	public static partial class BauteilMitProduktExtensions
	{
		/// <summary>The product sequence fixed on the component (throws when the product data do not have it).</summary>
		public static Produktfolge TryGetProduktfolge(this IBauteilMitProdukt bauteil, IProduktfolgeProvider produktfolgeProvider)
			=> produktfolgeProvider.GetProduktfolge(bauteil.Merkmale.FestgelegteProduktfolgeId);
	}
}

namespace Talrovel.Core.Hydraulic.Services.RohrFolgen
{
	/// <summary>A pipe sequence (pipes of one product line by nominal size).</summary>
	public partial class Rohrfolge
	{
		public string Id { get; set; }
	}

	/// <summary>The pipe sequences of a trade.</summary>
	public partial interface IRohrfolgeProvider
	{
		/// <summary>The default pipe sequence of the section type and medium, null when there is none.</summary>
		Rohrfolge GetDefaultRohrfolge(TeilstreckenTyp teilstreckenTyp, Medium medium);

		/// <summary>The pipe sequence with the id; throws when there is none.</summary>
		Rohrfolge GetRohrfolge(string rohrFolgeId, TeilstreckenTyp teilstreckenTyp, Medium medium);
	}

	/// <summary>Pipe sequences from product data (none are installed here).</summary>
	public abstract partial class RohrfolgeProviderBase : IRohrfolgeProvider
	{
		public Rohrfolge GetDefaultRohrfolge(TeilstreckenTyp teilstreckenTyp, Medium medium) => null;

		public Rohrfolge GetRohrfolge(string rohrFolgeId, TeilstreckenTyp teilstreckenTyp, Medium medium)
			=> throw new KeyNotFoundException($"Rohrfolge '{rohrFolgeId}' ist nicht vorhanden.");
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Services.Rohrfolgen
{
	public partial class TrinkwasserRohrfolgeProvider : Talrovel.Core.Hydraulic.Services.RohrFolgen.RohrfolgeProviderBase
	{
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Rohrfolgen
{
	public partial class HeizungsRohrfolgeProvider : Talrovel.Core.Hydraulic.Services.RohrFolgen.RohrfolgeProviderBase
	{
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Rohrfolgen
{
	public partial class AbwasserRohrfolgeProvider : Talrovel.Core.Hydraulic.Services.RohrFolgen.RohrfolgeProviderBase
	{
	}
}

namespace Talrovel.Core.Hydraulic.Extensions
{
	public static partial class OptionenModelExtensions
	{
		/// <summary>Sets the front-wall system of the trade's options (kept in the component properties options).</summary>
		public static void SetVorwandsystem(this OptionenModel optionen, string gewerk, string vorwandSystemId, IComponentRepository bauteilRepository)
		{
			if (optionen is Ui.Trinkwasser.OptionViewModels.TrinkwasserOptionen)
			{
				optionen.LoadObject<Ui.Trinkwasser.OptionViewModels.BauteilEigenschaftenOptionen>().VorwandSystemId = vorwandSystemId;
			}
			else if (optionen is Abwasser.Optionen.AbwasserOptionen)
			{
				optionen.LoadObject<Abwasser.Optionen.AbwasserBauteilEigenschaftenOptionen>().VorwandSystemId = vorwandSystemId;
			}
		}
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Ergebnisse.AbwasserTeilstreckenErgebnis { [Serializable] public partial class AbflussKennzahlErgebnis { } }
namespace Talrovel.Core.Hydraulic.Anschlüsse
{
	[Serializable] public partial class HydraulikAnschluss : Anschluss { }
	[Serializable] public partial class AnschlussCollection : List<Anschluss> { }
	[Serializable] public partial class ZweiVerbundeneAnschlüsse<TAnschluss> where TAnschluss : Anschluss { public TAnschluss Anschluss1 { get; set; } public TAnschluss Anschluss2 { get; set; } }
}
namespace Talrovel.Core.Hydraulic.Abwasser.Bauteile.Einbauteile { [Serializable] public partial class AbwasserAnschluss : Talrovel.Core.Hydraulic.Anschlüsse.HydraulikAnschluss { } }
namespace Talrovel.Core.Hydraulic.Fließwege
{
	[Serializable] public partial class BasisFließweg { }
	[Serializable] public partial class AusgelegterFließweg : BasisFließweg { }
}
namespace Talrovel.Core.Hydraulic.Fluid.Model { [Serializable] public partial class MediumOptionen : Talrovel.Core.Hydraulic.Model.OptionenGruppe { } }
namespace Talrovel.Core.Hydraulic.Heizung.Bauteile.Anschlüsse { [Serializable] public partial class HeizungsAnschluss : Talrovel.Core.Hydraulic.Anschlüsse.HydraulikAnschluss { } }
namespace Talrovel.Core.Hydraulic.Heizung.Bauteile.Erzeuger { [Serializable] public partial class WärmeErzeuger : Talrovel.Core.Hydraulic.Bauteile.Einbauteile.Einbauteil { } }
namespace Talrovel.Core.Hydraulic.Heizung.Ergebnisse
{
	[Serializable] public partial class TeilstreckenLeistungen { }
	[Serializable] public partial class TeilstreckenMassenströme { }
	[Serializable] public partial class WärmeVerlustEffektiv { }
}
namespace Talrovel.Core.Hydraulic.Heizung.Model { [Serializable] public partial class MischSystem { } }
namespace Talrovel.Core.Hydraulic.Heizung.Services.Auslegung.HydraulischerAbgleich.Ergebnis
{
	[Serializable] public partial class HydraulischeAbschnittsErgebnisse { }
	[Serializable] public partial class HydraulischesAbschnittsErgebnis { }
	[Serializable] public partial class VerzweigungsSegmentDaten { }
}
namespace Talrovel.Core.Hydraulic.Services.Auslegung
{
	[Serializable] public partial class TeilstreckenErgebnis { }
	[Serializable] public partial class TeilstreckenDatenDesBetriebsFalls { }
}
namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	/// <summary>A section's data of an operating case are stored as the result map's section data.</summary>
	public partial class TeilstreckenDaten : Talrovel.Core.Hydraulic.Services.Auslegung.TeilstreckenDatenDesBetriebsFalls { }
}
namespace Talrovel.Core.Hydraulic.Services.Validation.BauteilValidierung.Regeln { [Serializable] public partial class OpenConnectionsValidationOptions : Talrovel.Core.Hydraulic.Model.OptionenGruppe { } }
namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Anschlüsse { [Serializable] public partial class TrinkwasserAnschluss : Talrovel.Core.Hydraulic.Anschlüsse.HydraulikAnschluss { } }
namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Teilstrecken { internal static class PersistenzNamespaceAnchor { } }
namespace Talrovel.Core.Hydraulic.Trinkwasser.Services.Erkennung.Druckstufen { [Serializable] public partial class Druckstufe { } }
namespace Talrovel.Core.Hydraulic.Trinkwasser.Services.Erkennung.SpülAnlagen { [Serializable] public partial class SammelSpülAnlage { } }
namespace Talrovel.Core.Hydraulic.Trinkwasser.Volumenstromberechnung.Din1988.Model
{
	[Serializable] public partial class NutzungsartVolumenstromNachDin1988 { }
	[Serializable] public partial class NutzungseinheitVolumenstromNachDin1988 { }
}
namespace Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Services
{
	[Serializable] public partial class ZirkulationsAnlage { }
	[Serializable] public partial class ZirkulationsKreis { }
}

namespace Talrovel.Common.Services.Contracts.Persistence
{
	/// <summary>The choice lists of the options, for the manufacturers of a drawing.</summary>
	public partial interface IGefiltertesPickerDataRepository
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.ViewModels.PropertyGrid.Common
{
	using Talrovel.Common.Services.Contracts.Persistence;

	public partial class GefiltertesPickerDataRepository : IGefiltertesPickerDataRepository
	{
		public GefiltertesPickerDataRepository(Talrovel.Common.Services.Contracts.Persistence.IPickerDataRepository pickerDataRepository,
			Talrovel.Core.Manufacturer.HerstellerAuswahl.IHerstellerFilterRepository herstellerFilter, Talrovel.Common.Installation.Derivat derivat)
		{
			PickerDataRepository = pickerDataRepository;
			HerstellerFilter = herstellerFilter;
			Derivat = derivat;
		}

		public Talrovel.Common.Services.Contracts.Persistence.IPickerDataRepository PickerDataRepository { get; }

		public Talrovel.Core.Manufacturer.HerstellerAuswahl.IHerstellerFilterRepository HerstellerFilter { get; }

		public Talrovel.Common.Installation.Derivat Derivat { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse
{
	/// <summary>A rule of the network analysis (registered per trade by the bootstrapper of 034).</summary>
	public partial interface IAnalyseRegel
	{
	}
}
