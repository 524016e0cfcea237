// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (drinking-water kernel, as the drinking-water trade
// (044, 046, 047) calls it): the drinking-water components the result selection and the views name, the consumers and
// their usage type/unit ids, the usage-type events, the section data of an operating case, the balancing defaults,
// the analysis-rule repository and the capture of media connections. Plain: the kernel's physics are not here.
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Services.Physik.HydraulischerAbgleich
{
	/// <summary>Defaults of the hydraulic balancing of circulation circuits (process-wide).</summary>
	public static partial class HydraulischerAbgleichRegel
	{
		/// <summary>Share (fraction) of the maximum valve pressure loss tried first.</summary>
		public static double MaximalerDruckVerlustProVentilProzentualerAnteilVersuch1 { get; set; }

		public static DruckVerlust DefaultMaximalerDruckverlustProVentilStatisch { get; set; }

		public static DruckVerlust DefaultMaximalerDruckverlustProVentilThermisch { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher
{
	/// <summary>Attributes of a consumer: the usage type and usage unit it belongs to.</summary>
	[Serializable]
	public partial class VerbraucherMerkmale : BauteilMerkmale
	{
		public string NutzungsartId { get; set; }

		public string NutzungseinheitId { get; set; }
	}

	/// <summary>A consumer (draw-off point) of a drinking-water network.</summary>
	public partial interface IVerbraucher : IRohrnetzBauteil
	{
		new VerbraucherMerkmale Merkmale { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Services.Events
{
	/// <summary>A usage type is about to be deleted; a handler may cancel it.</summary>
	public partial class NutzungsartDeletingEvent : GewerkAndDocumentEvent
	{
		public string NutzungsartId { get; set; }

		public bool Canceled { get; set; }

		public bool Error { get; set; }
	}

	/// <summary>A usage type was deleted.</summary>
	public partial class NutzungsartDeletedEvent : GewerkAndDocumentEvent
	{
		public string NutzungsartId { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungsarten
{
	public partial class Nutzungsart
	{
		public string NutzungsartId { get => Id; set => Id = value; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options.Nutzungseinheiten
{
	public partial class Nutzungseinheit
	{
		public string NutzungseinheitId { get => Id; set => Id = value; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Strömungsteiler
{
	public partial class Strömungsteiler : RohrnetzBauteil
	{
		public Einbauteil DurchgangsEinbauteil { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh
{
	/// <summary>A water heater with a circulation inlet.</summary>
	public partial interface ITrinkwasserErwärmerMitZirkulation : IRohrnetzBauteil
	{
		Einbauteil PwhcEingangsBauteil { get; }

		Einbauteil PwcEingangsBauteil { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwh.ThermoStation
{
	public partial class ThermoStationMitZirkulation : RohrnetzBauteil
	{
		public Einbauteil InternesPwhSegment { get; set; }

		public Einbauteil PwhcEinbauteil { get; set; }

		public Einbauteil PwcAusgang { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.KomplexeBauteile.Pwc
{
	public partial class KaltwasserKühler : RohrnetzBauteil
	{
		public Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile.ReihenBauteil PwccReihenBauteil { get; set; }

		public Einbauteil PwcAusgang { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung.Thermisch
{
	/// <summary>Finds the ejection times of draw-off points.</summary>
	public partial interface IAusstoßzeitErmittlungsService
	{
	}
}

namespace Talrovel.Core.Hydraulic.Contracts.Optionen.Immutable
{
	internal static class TrinkwasserKernelNamespaceAnchor
	{
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Services.NetzwerkAnalyse
{
	using Talrovel.Common.Data;
	using Talrovel.Common.Services.Contracts.Persistence;
	using Talrovel.Core.Hydraulic.Model;
	using Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse;
	using Talrovel.Core.Hydraulic.Services.RohrFolgen;
	using Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung.Thermisch;
	using Talrovel.Core.Produktdaten.Services.Contracts;
	using Talrovel.Core.Products;

	/// <summary>The drinking-water analysis rules (the kernel's rules are not here: the section-length rule of the stand-in).</summary>
	public partial class TrinkwasserAnalyseRuleRepository : IAnalyseRuleRepository
	{
		public TrinkwasserAnalyseRuleRepository(Func<IEnumerable<Teilstrecke>> teilstreckenFactory, Func<IAuslegungsErgebnis> auslegungsErgebnisFactory,
			Func<IImmutableOptions> optionsFactory, Func<IRohrfolgeProvider> rohrfolgeProviderFactory, IAusstoßzeitErmittlungsService ausstoßzeitErmittlungsService,
			Func<IGefiltertesPickerDataRepository> pickerDataRepositoryFactory, Func<IDefaultValueProvider> defaultValueProviderFactory,
			Func<IProductData> productDataFactory, INormVolumenstromRepository normVolumenstromRepository)
		{
			Rules = new IAnalyseRule[] { new TeilstreckenLängenRegel(teilstreckenFactory) };
		}

		public IEnumerable<IAnalyseRule> Rules { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Model.Erfassung { internal static class TrinkwasserKernelNamespaceAnchor { } }

namespace Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile
{
	/// <summary>An appliance with a pressure loss.</summary>
	public partial interface IApparateDruckverlust
	{
	}
}

namespace Talrovel.Core.Hydraulic.Fluid.Teilstrecken
{
	internal static class TrinkwasserKernelNamespaceAnchor
	{
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	/// <summary>The design case a section was sized for.</summary>
	[Serializable]
	public partial class AuslegungsFall
	{
		public BetriebsFall BetriebsFall { get; set; }
	}

	/// <summary>What the calculation found for a section in one operating case.</summary>
	[Serializable]
	public partial class TeilstreckenDaten
	{
		public BetriebsFall BetriebsFall { get; set; }
	}

	public partial class Teilstrecke
	{
		public AuslegungsFall AuslegungsFall { get; set; } = new AuslegungsFall { BetriebsFall = BetriebsFall.Auslegung };

		/// <summary>The data of the section per operating case, as the calculation set them.</summary>
		public Dictionary<BetriebsFall, TeilstreckenDaten> TeilstreckenDatenJeBetriebsFall { get; } = new Dictionary<BetriebsFall, TeilstreckenDaten>();

		/// <summary>The data of the operating case; throws when the section was not calculated for it.</summary>
		public TeilstreckenDaten GetTeilstreckenDatenDesBetriebsFalls(BetriebsFall betriebsFall) => TeilstreckenDatenJeBetriebsFall[betriebsFall];
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Ergebnisse
{
	/// <summary>The drinking-water data of a section in one operating case.</summary>
	[Serializable]
	public partial class TrinkwasserTeilstreckenDaten : Talrovel.Core.Hydraulic.Fluid.Teilstrecken.FluidTeilstreckenErgebnis
	{
		public DruckVerlust DruckVerlustAusRohrreibungUndEinzelwiderständen { get; set; }

		public DruckVerlust DruckVerlustAusApparaten { get; set; }
	}

	public static partial class TeilstreckenDatenExtensions
	{
		public static TrinkwasserTeilstreckenDaten GetTrinkwasserDaten(this TeilstreckenDaten teilstreckenDaten) => (TrinkwasserTeilstreckenDaten)teilstreckenDaten;
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Extensions
{
	using Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile;

	public static partial class ApparateExtensions
	{
		/// <summary>Whether the appliance is the house connection, the water meter or the line itself (the kernel's test is not here: none is).</summary>
		public static bool IstHausanschlussZählerOderLeitung(this IApparateDruckverlust apparat, Teilstrecke teilstrecke) => false;
	}
}

namespace Talrovel.Core.Hydraulic.Services.Exceptions
{
	using Talrovel.Common.Exceptions;
	using Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions;

	/// <summary>A component is faulty; the message offers no quick fix that deletes it.</summary>
	public partial class InvalidBauteilExceptionWithoutDeleteQuickFix : InvalidBauteilException
	{
		public InvalidBauteilExceptionWithoutDeleteQuickFix(IRohrnetzBauteil errorObject, DitaText ditaText) : base(errorObject, ditaText)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile
{
	public partial class ReihenBauteil
	{
		/// <summary>The part that stands for the component.</summary>
		public Einbauteil Repräsentant { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options
{
	using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;

	/// <summary>The drinking-water options as a calculation reads them.</summary>
	public partial class ImTrinkwasserOptionen : IImmutableOptions
	{
		public ImTrinkwasserOptionen(TrinkwasserOptionen optionen)
		{
			Optionen = optionen;
		}

		public TrinkwasserOptionen Optionen { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels
{
	using Talrovel.Core.Hydraulic.Services.Optionen;
	using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options;

	public partial class TrinkwasserAuslegungsOptionenController : IAuslegungsOptionenController<TrinkwasserErfassungOptions, ImTrinkwasserOptionen>
	{
		public TrinkwasserErfassungOptions CapturingOptions => new TrinkwasserErfassungOptions(MaterialOptionen.UnterdrückungVonEinzelanschlussLeitungenWennKleinerAls, BauteilPrefixRepository);

		ImTrinkwasserOptionen IAuslegungsOptionenController<TrinkwasserErfassungOptions, ImTrinkwasserOptionen>.BerechnungOptions => new ImTrinkwasserOptionen(BerechnungOptions);
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Kernel
{
	using Talrovel.Core.Hydraulic.Model;
	using Talrovel.Core.Hydraulic.Services.Auslegung;
	using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options;
	using Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung;

	public partial class TrinkwasserRechenkern : IAuslegungsService<TrinkwasserErfassungOptions, ImTrinkwasserOptionen>
	{
		IAuslegungsErgebnis IAuslegungsService<TrinkwasserErfassungOptions, ImTrinkwasserOptionen>.BerechneAuslegungsErgebnis(TeilstreckenModell teilstreckenModell, ImTrinkwasserOptionen berechnungOptions)
			=> new TrinkwasserAuslegungsErgebnis(teilstreckenModell);
	}
}
