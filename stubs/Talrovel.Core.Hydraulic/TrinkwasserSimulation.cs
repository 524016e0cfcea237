// Stand-in for the maker's drinking-water kernel Talrovel.Core.Hydraulic (result contracts as the simulation plug-in
// (039) reads them): pressure zones, their flow paths, flushing systems and circulation systems as interfaces, the
// flow paths of the result, and a result made from pressure zones and sections. Plain stand-in.
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse;
using Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Fließwege;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Fließwege
{
	/// <summary>A flow path of the drinking-water result.</summary>
	public partial interface ITrinkwasserFließweg
	{
		int LaufendeNummer { get; }
		IEnumerable<Teilstrecke> Teilstrecken { get; }
	}

	/// <summary>A flushing path of a flushing system.</summary>
	public partial interface ISpülAnlagenFließweg : ITrinkwasserFließweg
	{
	}

	public partial interface ISpülAnlage
	{
		IEnumerable<ISpülAnlagenFließweg> SpülFließwege { get; }
	}


	/// <summary>A pressure zone of the result.</summary>
	public partial interface IDruckstufe
	{
		int Nummer { get; }
		IRohrnetzBauteil StartBauteil { get; }
		IEnumerable<ITrinkwasserFließweg> Fließwege { get; }
		IEnumerable<ISpülAnlage> SpülAnlagen { get; }
		IEnumerable<ITrinkwasserZirkulationsAnlage> ZirkulationsAnlagen { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse
{
	public partial interface ITrinkwasserZirkulationsKreis
	{
		IEnumerable<Teilstrecke> Teilstrecken { get; }
		IEnumerable<IRohrnetzBauteil> Bauteile { get; }
		ITrinkwasserFließweg RücklaufFließweg { get; }
		IEnumerable<Teilstrecke> RingVorlauf { get; }
	}

	public partial interface ITrinkwasserZirkulationsAnlage
	{
		IThermischeEnergieErzeugerMitZirkulation WärmeErzeuger { get; }
		IEnumerable<ITrinkwasserZirkulationsKreis> ZirkulationsKreise { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile
{
	/// <summary>A heat generator that feeds a circulation system.</summary>
	public partial interface IThermischeEnergieErzeugerMitZirkulation
	{
		string BauteilId { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Ventile
{
	/// <summary>A self-regulating (thermostatic) circulation valve.</summary>
	public partial class AutomatischesRegulierVentil : RegulierVentil
	{
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Services.Exceptions
{
	using System;
	using Talrovel.Common.Exceptions;
	using Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile;

	/// <summary>A pressure zone holds flushing-relevant consumers: its flushing should be simulated.</summary>
	public partial class SimuliereSpülRelevanteVerbraucherInDruckstufeException : TalrovelException
	{
		public SimuliereSpülRelevanteVerbraucherInDruckstufeException(IDruckstufe druckstufe, IRohrnetzBauteil startBauteil, DitaText ditaText) : base(ditaText)
		{
			Druckstufe = druckstufe;
			Bauteil = startBauteil;
		}

		public IDruckstufe Druckstufe { get; }

		public IRohrnetzBauteil Bauteil { get; }
	}

	/// <summary>A component of a drinking-water network breaks a hygiene rule.</summary>
	public partial class TrinkwasserBauteileHygieneException : TalrovelException
	{
		public TrinkwasserBauteileHygieneException(IThermischeEnergieErzeugerMitZirkulation bauteil, DitaText ditaText) : base(ditaText)
		{
			Bauteil = bauteil;
		}

		public IThermischeEnergieErzeugerMitZirkulation Bauteil { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Services.Erkennung.Druckstufen
{
	using Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Services;

	public partial class Druckstufe : IDruckstufe
	{
		public IEnumerable<ITrinkwasserFließweg> Fließwege { get; set; } = new ITrinkwasserFließweg[0];

		public IEnumerable<ISpülAnlage> SpülAnlagen { get; set; } = new ISpülAnlage[0];

		public int Nummer { get; set; }

		public IEnumerable<Teilstrecke> Teilstrecken => Fließwege.SelectMany(f => f.Teilstrecken).Distinct().ToArray();

		public IRohrnetzBauteil StartBauteil { get; set; }

		IEnumerable<ITrinkwasserZirkulationsAnlage> IDruckstufe.ZirkulationsAnlagen => ZirkulationsAnlagen;
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Zirkulation.Services
{
	public partial class ZirkulationsAnlage : ITrinkwasserZirkulationsAnlage
	{
		IEnumerable<ITrinkwasserZirkulationsKreis> ITrinkwasserZirkulationsAnlage.ZirkulationsKreise => ZirkulationsKreise;

		IThermischeEnergieErzeugerMitZirkulation ITrinkwasserZirkulationsAnlage.WärmeErzeuger => WärmeErzeuger as IThermischeEnergieErzeugerMitZirkulation;
	}

	public partial class ZirkulationsKreis : ITrinkwasserZirkulationsKreis
	{
		public IEnumerable<IRohrnetzBauteil> Bauteile => Teilstrecken.SelectMany(t => t.Bauteile).Distinct().ToArray();

		public ITrinkwasserFließweg RücklaufFließweg { get; set; }

		public IEnumerable<Teilstrecke> RingVorlauf => Vorlauf;
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse
{
	public partial interface ITrinkwasserAuslegungsErgebnis
	{
		/// <summary>The flow paths of all pressure zones.</summary>
		IEnumerable<ITrinkwasserFließweg> Fließwege { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Services.Auslegung
{
	using Talrovel.Core.Hydraulic.Trinkwasser.Services.Erkennung.Druckstufen;

	public partial class TrinkwasserAuslegungsErgebnis
	{
		public TrinkwasserAuslegungsErgebnis(IEnumerable<IDruckstufe> druckstufen, IEnumerable<Teilstrecke> teilstrecken)
			: base(new TeilstreckenModell { AlleTeilstrecken = teilstrecken.ToList() })
		{
			Druckstufen = druckstufen.OfType<Druckstufe>().ToArray();
		}

		public IEnumerable<ITrinkwasserFließweg> Fließwege => Druckstufen.SelectMany(d => d.Fließwege).ToArray();
	}
}

namespace Talrovel.Core.Hydraulic.Model
{
	public partial interface IAuslegungsErgebnis
	{
		bool HasBeenComputedSuccessfully { get; set; }
	}

	public abstract partial class KernelAuslegungsErgebnis
	{
		public bool HasBeenComputedSuccessfully { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Fließwege
{
	public static partial class FließwegSimulationExtensions
	{
		extension(IFließweg fließweg)
		{
			/// <summary>The sections of the flow path in flow direction.</summary>
			public IEnumerable<Teilstrecke> Teilstrecken => (fließweg as ITeilstreckenFolge)?.TeilstreckenInFließrichtung ?? new Teilstrecke[0];
		}
	}

	/// <summary>A flow path of a result whose data cannot be handled.</summary>
	public partial class InvalidFließwegException : Talrovel.Common.Exceptions.TalrovelException
	{
		public InvalidFließwegException(ITrinkwasserFließweg fließweg, Talrovel.Common.Exceptions.DitaText message) : base(message)
		{
			Fließweg = fließweg;
		}

		public ITrinkwasserFließweg Fließweg { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Bauteile.Einbauteile.Verbraucher
{
	public partial class VerbraucherMerkmale
	{
		public bool IstSpülrelevant { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	using Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile;

	public partial class TeilstreckenDaten
	{
		public Fließrichtung Fließrichtung { get; set; }
	}

	public partial class Teilstrecke
	{
		/// <summary>The components of the section in the given direction.</summary>
		public IEnumerable<IRohrnetzBauteil> GetBauteile(Fließrichtung fließrichtung) => Bauteile;
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Options
{
	using Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels;

	public partial class ImTrinkwasserOptionen
	{
		public TrinkwasserDimensionierungsOptionen TrinkwasserDimensionierungsOptionen => Optionen?.TrinkwasserDimensionierungsOptionen;
	}
}

namespace Talrovel.Core.Hydraulic.Ui.Trinkwasser.OptionViewModels
{
	public partial class TrinkwasserOptionen
	{
		public TrinkwasserDimensionierungsOptionen TrinkwasserDimensionierungsOptionen { get; set; } = new TrinkwasserDimensionierungsOptionen();
	}
}
