// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (heating kernel, as the heating trade (028, 030,
// 031) calls it): the heating components (heating surfaces and their attributes, manifolds, mixers, injection
// valves), the heating result (distribution systems, networks, circuits, sections with their heating data), the
// heating options and their controller, the kernel as a calculation service, the exceptions quick fixes react to and
// the desktop log file. Plain: the kernel's physics are not here; a result holds the sections it was given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Domaintypes.Thermodynamik;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Heizung.Contracts.Optionen.Immutable;
using Talrovel.Core.Hydraulic.Heizung.Model;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	public partial class Teilstrecke
	{
		/// <summary>The section's number as the calculation named it.</summary>
		public string Name { get; set; }

		public Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile.Fließrichtung AuslegungsFließrichtung { get; set; }
	}

	public static partial class AuslegungsErgebnisExtensions
	{
		/// <summary>The sections the component lies on.</summary>
		public static IEnumerable<Teilstrecke> GetTeilstrecken(this IAuslegungsErgebnis auslegungsErgebnis, IRohrnetzBauteil bauteil)
			=> auslegungsErgebnis.Teilstrecken.Where(t => t.Bauteile.Contains(bauteil)).ToArray();
	}

	public partial class AuslegungsFall
	{
		/// <summary>What the calculation found for the section in the design case.</summary>
		public TeilstreckenDaten TeilstreckenDaten { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Ergebnisse
{
	/// <summary>The heating data of a section in the design case.</summary>
	[Serializable]
	public partial class HeizungsTeilstreckenDaten : TeilstreckenDaten
	{
		public Volumenstrom? Volumenstrom { get; set; }

		public DruckVerlust DruckVerlust { get; set; }

		public DruckVerlust GetDruckVerlust() => DruckVerlust;
	}

	public static partial class HeizungsErgebnisExtensions
	{
		public static HeizungsTeilstreckenDaten GetHeizungsDaten(this AuslegungsFall auslegungsFall) => (HeizungsTeilstreckenDaten)auslegungsFall.TeilstreckenDaten;
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Model
{
	/// <summary>A circuit of a heating network: its sections.</summary>
	public partial class HeizungsZirkulationsKreis
	{
		public IEnumerable<Teilstrecke> Teilstrecken { get; set; } = new Teilstrecke[0];
	}

	/// <summary>A hydraulic network of a distribution system.</summary>
	public partial class HydraulischesHeizungsNetz
	{
		public IEnumerable<HeizungsZirkulationsKreis> ZirkulationsKreise { get; set; } = new HeizungsZirkulationsKreis[0];
	}

	/// <summary>A distribution system (one heat generator and what it supplies).</summary>
	public partial class HydraulischesVerteilsystem
	{
		public IEnumerable<HydraulischesHeizungsNetz> HydraulischeNetze { get; set; } = new HydraulischesHeizungsNetz[0];
	}

	public partial interface IHeizungsAuslegungsErgebnis
	{
		IEnumerable<HydraulischesVerteilsystem> HydraulischeVerteilsysteme { get; }

		/// <summary>The flow paths ending at the component.</summary>
		IEnumerable<IAusgelegterFließweg> GetFließwege(IRohrnetzBauteil endbauteil);
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Kernel
{
	using Talrovel.Core.Hydraulic.Services.Auslegung;

	/// <summary>The heating result: its sections, all in one circuit of one network of one distribution system.</summary>
	public partial class HeizungsAuslegungsErgebnis
	{
		public IEnumerable<HydraulischesVerteilsystem> HydraulischeVerteilsysteme => new[]
		{
			new HydraulischesVerteilsystem { HydraulischeNetze = new[] { new HydraulischesHeizungsNetz { ZirkulationsKreise = new[] { new HeizungsZirkulationsKreis { Teilstrecken = Teilstrecken } } } } }
		};

		public IEnumerable<IAusgelegterFließweg> GetFließwege(IRohrnetzBauteil endbauteil) => new IAusgelegterFließweg[0];
	}

	public partial class HeizungsRechenkern : IAuslegungsService<HeizungCapturingOptions, HeizungBerechnungsOptions>
	{
		public event EventHandler<Talrovel.Common.UiServices.Progress.ProgressEvent> Progress;

		public event EventHandler<Talrovel.Core.Hydraulic.Shared.Events.MessageEvent> PublishMessage;

		public event EventHandler<Talrovel.Core.Hydraulic.Shared.Events.CreateTeilstreckeEvent> CreateTeilstrecke;

		TeilstreckenModell IAuslegungsService<HeizungCapturingOptions, HeizungBerechnungsOptions>.BerechneTeilstreckenModell(IMutablePipeNetwork network, IDictionary<string, TeilstreckenMerkmale> importierteTeilstreckenMerkmale, HeizungCapturingOptions capturingOptions)
			=> TeilstreckenModellErmittlung.Ermittle(network, importierteTeilstreckenMerkmale, Talrovel.Core.Hydraulic.Shared.Events.CreateTeilstreckeEvent.NeueTeilstrecke(this, CreateTeilstrecke));

		IAuslegungsErgebnis IAuslegungsService<HeizungCapturingOptions, HeizungBerechnungsOptions>.BerechneAuslegungsErgebnis(TeilstreckenModell teilstreckenModell, HeizungBerechnungsOptions berechnungOptions)
			=> new HeizungsAuslegungsErgebnis(teilstreckenModell);
	}
}

namespace Talrovel.Core.Hydraulic.Shared.Events
{
	/// <summary>A message of the kernel for the user.</summary>
	public partial class MessageEvent : EventArgs
	{
		public Talrovel.Common.UiServices.Messages.IMessage Message { get; set; }
	}

	/// <summary>The kernel made a section.</summary>
	public partial class CreateTeilstreckeEvent : EventArgs
	{
		public Teilstrecke Teilstrecke { get; set; }

		/// <summary>
		/// A kernel's new section of a component (its medium, the component as its part), raised as the kernel's
		/// CreateTeilstrecke before the section model gives it its id, imported attributes and number.
		/// </summary>
		internal static Func<RohrnetzBauteil, Teilstrecke> NeueTeilstrecke(object kernel, EventHandler<CreateTeilstreckeEvent> createTeilstrecke) => bauteil =>
		{
			var teilstrecke = Talrovel.Core.Hydraulic.Model.TeilstreckenModellErmittlung.NeueTeilstrecke(bauteil);
			createTeilstrecke?.Invoke(kernel, new CreateTeilstreckeEvent { Teilstrecke = teilstrecke });
			return teilstrecke;
		};
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Contracts.Optionen.Immutable
{
	/// <summary>The heating options as the capture reads them.</summary>
	public partial interface HeizungCapturingOptions
	{
	}

	/// <summary>The heating options as the calculation reads them.</summary>
	public partial interface HeizungBerechnungsOptions : IImmutableOptions
	{
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Optionen
{
	using Talrovel.Core.Hydraulic.Services.Optionen;

	public partial class HeizungsOptionen : HeizungCapturingOptions, HeizungBerechnungsOptions
	{
	}

	public partial class HeizungsAuslegungsOptionenController : IAuslegungsOptionenController<HeizungCapturingOptions, HeizungBerechnungsOptions>
	{
		HeizungCapturingOptions IAuslegungsOptionenController<HeizungCapturingOptions, HeizungBerechnungsOptions>.CapturingOptions => CapturingOptions;

		HeizungBerechnungsOptions IAuslegungsOptionenController<HeizungCapturingOptions, HeizungBerechnungsOptions>.BerechnungOptions => BerechnungOptions;

		/// <summary>The calculation options changed (the options are read anew on every access: nothing to do).</summary>
		protected void OnHydraulikOptionenChanged(Talrovel.Core.Hydraulic.Services.Events.HydraulikOptionenChangedEvent args)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Bauteile.Verbraucher.Heizflächen
{
	/// <summary>Attributes of a heating surface, taken over from the heat-load calculation.</summary>
	[Serializable]
	public partial class HeizflächenMerkmale : BauteilMerkmale
	{
		public Temperatur? FestgelegteVorlaufTemperatur { get; set; }
		public Temperatur? FestgelegteRücklaufTemperatur { get; set; }
		public Leistung? Leistung { get; set; }
		public string HeizflächenBeschreibung { get; set; }
		public string HeizflächenDokumentId { get; set; }
		public string HeizflächenNummer { get; set; }
		public int HeizflächenIndex { get; set; }
		public string Etage { get; set; }
		public string Wohneinheit { get; set; }
		public string RaumNummer { get; set; }
		public string HeizflächenTyp { get; set; }
		public string Raumbezeichnung { get; set; }
		public Volumen? FestgelegterInhalt { get; set; }
		public string HeizflächenHersteller { get; set; }
		public string HeizflächenArtikelNummer { get; set; }
		public string KurzText1 { get; set; }
		public string KurzText2 { get; set; }

		/// <summary>Drops the link to the heat-load calculation (its values).</summary>
		public void ResetVerknüpfung()
		{
			FestgelegteVorlaufTemperatur = null;
			FestgelegteRücklaufTemperatur = null;
			Leistung = null;
			HeizflächenDokumentId = null;
			HeizflächenNummer = null;
		}
	}

	[Serializable]
	public partial class HeizKörperMerkmale : HeizflächenMerkmale
	{
		public ZetaWert ZetaWert { get; set; }
		public KvWert? KvWert { get; set; }
		public Länge? HeizkörperLänge { get; set; }
		public Länge? HeizkörperTiefe { get; set; }
		public Länge? HeizkörperHöhe { get; set; }
	}

	[Serializable]
	public partial class VentilHeizkörperMerkmale : HeizKörperMerkmale
	{
		public DatanormLink FestgelegterDatanormLinkVentilEinsatz { get; set; }
		public string FestgelegteProduktfolgeIdVentilEinsatz { get; set; }
		public bool IsVentilEinsatzZuordnungOk { get; set; }
	}

	[Serializable]
	public partial class FußbodenHeizungsMerkmale : HeizflächenMerkmale
	{
		public Länge? Länge { get; set; }
		public Durchmesser? InnenDurchmesser { get; set; }
		public RWert? RWert { get; set; }
		public double TeilungAufenthaltszone { get; set; }
		public double TeilungRandzone { get; set; }
	}

	/// <summary>A heating surface (radiator or surface heating) of a heating network.</summary>
	[Serializable]
	public partial class Heizfläche : Einbauteil
	{
		public Heizfläche()
		{
			base.Merkmale = new HeizflächenMerkmale();
		}

		public new HeizflächenMerkmale Merkmale
		{
			get => (HeizflächenMerkmale)base.Merkmale;
			set => base.Merkmale = value;
		}
	}

	/// <summary>A radiator with a thermostatic valve insert.</summary>
	[Serializable]
	public partial class VentilHeizkörper : Heizfläche
	{
		public VentilHeizkörper()
		{
			base.Merkmale = new VentilHeizkörperMerkmale();
		}

		public new VentilHeizkörperMerkmale Merkmale
		{
			get => (VentilHeizkörperMerkmale)base.Merkmale;
			set => base.Merkmale = value;
		}
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Bauteile.Verbraucher
{
	/// <summary>A drinking-water heater supplied by the heating network.</summary>
	public partial class TrinkwasserErwärmerHeizung : RohrnetzBauteil
	{
		public Einbauteil Repräsentant { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Bauteile.KomplexeBauteile.Mischer
{
	/// <summary>A three-way mixer.</summary>
	public partial class DreiWegeMischer : RohrnetzBauteil
	{
		public Einbauteil FürDruckVerlustMaßgeblichesMischerSegment { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Bauteile.KomplexeBauteile.Verteiler
{
	/// <summary>A manifold with one chamber (all connections carry one medium).</summary>
	public partial class EinKammernVerteiler : RohrnetzBauteil
	{
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Bauteile.KomplexeBauteile
{
	/// <summary>The injection valve of an injection circuit.</summary>
	[Serializable]
	public partial class Einspritzventil : Einbauteil
	{
	}

	/// <summary>The transition part of an injection line (without valve).</summary>
	[Serializable]
	public partial class ÜbergangEinspritzleitung : Einbauteil
	{
	}
}

namespace Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile
{
	/// <summary>A component whose product is a manifold or hydraulic separator.</summary>
	public partial interface IBauteilMitVerteilerProdukt : IRohrnetzBauteil
	{
	}

	/// <summary>A segment of a manifold or hydraulic separator.</summary>
	public partial class VerteilerOderWeichenSegment : Einbauteil
	{
		/// <summary>Whether the segment has a pressure loss in the flow direction (the kernel's test is not here: none has).</summary>
		public bool IstSegmentMitDruckverlust(Talrovel.Core.Hydraulic.Fluid.Bauteile.Einbauteile.Fließrichtung fließrichtung) => false;
	}
}

namespace Talrovel.Core.Hydraulic.Services.Logger
{
	/// <summary>Writes lines to a log file on the desktop (small working replacement).</summary>
	public partial class DesktopLogger
	{
		private readonly List<string> _lines = new List<string>();
		private string _fileName;

		public static DesktopLogger Instance { get; } = new DesktopLogger();

		public void SetFileName(string fileName)
		{
			_fileName = fileName;
			_lines.Clear();
		}

		public void Log(string message) => _lines.Add(message);

		public void CreateLogFile()
		{
			var desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory, Environment.SpecialFolderOption.Create);
			Directory.CreateDirectory(desktop);
			File.WriteAllLines(Path.Combine(desktop, _fileName), _lines);
			_lines.Clear();
		}

		/// <summary>Opens the file for the user (the console host shows nothing).</summary>
		public void ShowLogFile()
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Services.NetzwerkAnalyse
{
	using Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse;
	using Talrovel.Core.Hydraulic.Services.RohrFolgen;

	/// <summary>The heating analysis rules (the kernel's rules are not here: the section-length rule of the stand-in).</summary>
	public partial class HeizungsAnalyseRuleRepository : IAnalyseRuleRepository
	{
		public HeizungsAnalyseRuleRepository(Func<IEnumerable<Teilstrecke>> teilstreckenFactory, Func<IHeizungsAuslegungsErgebnis> auslegungsErgebnisFactory,
			Func<IImmutableOptions> optionsFactory, Func<IRohrfolgeProvider> rohrfolgeProviderFactory)
		{
			Rules = new IAnalyseRule[] { new TeilstreckenLängenRegel(teilstreckenFactory) };
		}

		public IEnumerable<IAnalyseRule> Rules { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Services { internal static class HeizungKernelNamespaceAnchor { } }

namespace Talrovel.Core.Hydraulic.Heizung.Optionen
{
	public partial interface IHeizungsAuslegungsOptionenController
	{
		HeizungsSystemTemperaturOptionen HeizungsSystemTemperaturOptionen { get; }
		HeizungsHydraulischerAbgleichOptionen HeizungsHydraulischerAbgleichOptionen { get; }
		HeizungsBauteileOptionen HeizungsBauteileOptionen { get; }
		TrinkwasserErwärmungsOptionen TrinkwasserErwärmungsOptions { get; }
	}

	public partial class HeizungsAuslegungsOptionenController
	{
		public HeizungsSystemTemperaturOptionen HeizungsSystemTemperaturOptionen => _heizungsoptionen().HeizungsSystemTemperaturOptionen;
		public HeizungsHydraulischerAbgleichOptionen HeizungsHydraulischerAbgleichOptionen => _heizungsoptionen().HeizungsHydraulischerAbgleichOptionen;
		public HeizungsBauteileOptionen HeizungsBauteileOptionen => _heizungsoptionen().HeizungsBauteileOptionen;
		public TrinkwasserErwärmungsOptionen TrinkwasserErwärmungsOptions => _heizungsoptionen().TrinkwasserErwärmungsOptionen;
	}

	public partial class HeizungsOptionen
	{
		public HeizungsSystemTemperaturOptionen HeizungsSystemTemperaturOptionen { get; set; } = new HeizungsSystemTemperaturOptionen();
		public HeizungsHydraulischerAbgleichOptionen HeizungsHydraulischerAbgleichOptionen { get; set; } = new HeizungsHydraulischerAbgleichOptionen();
		public HeizungsBauteileOptionen HeizungsBauteileOptionen { get; set; } = new HeizungsBauteileOptionen();
		public TrinkwasserErwärmungsOptionen TrinkwasserErwärmungsOptionen { get; set; } = new TrinkwasserErwärmungsOptionen();
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Bauteile.Persistence
{
	/// <summary>Maps the heating components to their stored form.</summary>
	public partial class HeizungBauteilMapper : Talrovel.Core.IronPersistence.Mapper.BauteilMapper
	{
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Exceptions
{
	using Talrovel.Common.Exceptions;
	using Talrovel.Core.Hydraulic.Teilstrecken.Exceptions;

	/// <summary>The sections of a circuit lack a cap valve.</summary>
	public partial class FehlendesKappenVentilException : InvalidTeilstreckenException
	{
		public FehlendesKappenVentilException(IEnumerable<Teilstrecke> teilstrecken) : base(teilstrecken, new DitaText(nameof(FehlendesKappenVentilException)))
		{
		}
	}

	/// <summary>The injection line of a bypass circuit lacks its injection valve.</summary>
	public partial class FehlendesEinspritzventilException : InvalidTeilstreckenException
	{
		public FehlendesEinspritzventilException(IEnumerable<Teilstrecke> teilstrecken) : base(teilstrecken, new DitaText(nameof(FehlendesEinspritzventilException)))
		{
		}
	}

	/// <summary>The injection line lacks its transition part.</summary>
	public partial class FehlenderÜbergangEinspritzleitungException : InvalidTeilstreckenException
	{
		public FehlenderÜbergangEinspritzleitungException(IEnumerable<Teilstrecke> teilstrecken) : base(teilstrecken, new DitaText(nameof(FehlenderÜbergangEinspritzleitungException)))
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.Services.Exceptions
{
	using Talrovel.Common.Exceptions;
	using Talrovel.Core.PipeNetwork.Model.Bauteile.Exceptions;

	/// <summary>Pipes cross at a point where they may not.</summary>
	public partial class UngültigeKreuzungsPunkteException : InvalidBauteilException
	{
		public UngültigeKreuzungsPunkteException(IEnumerable<IRohrnetzBauteil> rohrnetzBauteile) : base(rohrnetzBauteile, new DitaText(nameof(UngültigeKreuzungsPunkteException)))
		{
		}
	}
}
