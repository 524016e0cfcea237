// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (waste-water kernel, as the waste-water trade (023,
// 025, 026) calls it): the options as capture and calculation read them, the waste-water sections and their results,
// four-way and T fittings, the network helpers of the capture rules, the analysis rules, the mapper of the components
// and the exceptions the quick fixes repair. Plain: the kernel's sizing is not here; a result holds the sections of the
// captured network (as waste-water sections, joined where they share a node).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Common.Exceptions;
using Talrovel.Core.Hydraulic.Abwasser.Bauteile.Teilstrecken;
using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen;
using Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen.Immutable;
using Talrovel.Core.Hydraulic.Abwasser.Ergebnisse.AbwasserTeilstreckenErgebnis;
using Talrovel.Core.Hydraulic.Abwasser.Model;
using Talrovel.Core.Hydraulic.Abwasser.Optionen;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Services.Auslegung;
using Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse;
using Talrovel.Core.Hydraulic.Services.Optionen;
using Talrovel.Core.Hydraulic.Services.RohrFolgen;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen.Immutable
{
	/// <summary>The waste-water options as the capture reads them.</summary>
	public partial interface AbwasserCapturingOptions
	{
	}

	/// <summary>The waste-water options as the calculation reads them.</summary>
	public partial interface AbwasserBerechnungsOptions : IImmutableOptions
	{
		AbwasserDimensioningOptions DimensioningOptions { get; }
	}

	/// <summary>The dimensioning options as the calculation reads them.</summary>
	public partial interface AbwasserDimensioningOptions
	{
		IEnumerable<IGleichzeitigkeit> Gleichzeitigkeiten { get; }

		/// <summary>The factor the usage types other than the largest are taken with.</summary>
		Verhältnis NutzungsArtenFaktor { get; }

		AbwasserTeilstreckenOptions AbwasserTeilstreckenOptions { get; }
	}

	/// <summary>The section options of the waste-water options (fill ratios per section type).</summary>
	public partial class AbwasserTeilstreckenOptions
	{
		public AbwasserTeilstreckenOptions(AbwasserTeilstreckenOptionen optionen)
		{
			Optionen = optionen;
		}

		public AbwasserTeilstreckenOptionen Optionen { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Contracts.Optionen
{
	public partial interface IGleichzeitigkeit
	{
		string AbflusskennzahlId { get; }
	}

}

namespace Talrovel.Core.Hydraulic.Abwasser.Gleichzeitigkeiten
{
	public partial class Gleichzeitigkeit
	{
		public string AbflusskennzahlId { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Optionen
{
	public partial class AbwasserOptionen : AbwasserCapturingOptions
	{
	}

	public partial class AbwasserDimensionierungsOptionen
	{
		public Verhältnis NutzungsArtenFaktor { get; set; } = Verhältnis.Eins;
	}

	/// <summary>The dimensioning options the calculation reads: those of the options with their simultaneity values.</summary>
	internal partial class AbwasserDimensionierungsOptionenAnsicht : AbwasserDimensioningOptions
	{
		private readonly AbwasserOptionen _optionen;

		public AbwasserDimensionierungsOptionenAnsicht(AbwasserOptionen optionen)
		{
			_optionen = optionen;
		}

		public IEnumerable<IGleichzeitigkeit> Gleichzeitigkeiten => _optionen.Gleichzeitigkeiten;

		public Verhältnis NutzungsArtenFaktor => _optionen.LoadObject<AbwasserDimensionierungsOptionen>().NutzungsArtenFaktor;

		public AbwasserTeilstreckenOptions AbwasserTeilstreckenOptions => new AbwasserTeilstreckenOptions(_optionen.AbwasserTeilstreckenOptionen);
	}

	public partial interface IAbwasserAuslegungsOptionenController : IAuslegungsOptionenController<AbwasserCapturingOptions, AbwasserBerechnungsOptions>
	{
	}

	public partial class AbwasserAuslegungsOptionenController
	{
		AbwasserCapturingOptions IAuslegungsOptionenController<AbwasserCapturingOptions, AbwasserBerechnungsOptions>.CapturingOptions => CapturingOptions;

		AbwasserBerechnungsOptions IAuslegungsOptionenController<AbwasserCapturingOptions, AbwasserBerechnungsOptions>.BerechnungOptions => BerechnungOptions;

		/// <summary>The calculation options changed (the options are read anew on every access: nothing to do).</summary>
		protected void OnHydraulikOptionenChanged(Talrovel.Core.Hydraulic.Services.Events.HydraulikOptionenChangedEvent args)
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Kernel
{
	public partial class AbwasserBerechnungsParameter : AbwasserBerechnungsOptions
	{
		public AbwasserDimensioningOptions DimensioningOptions => new AbwasserDimensionierungsOptionenAnsicht(Optionen);
	}

	public partial class AbwasserRechenkern : IAuslegungsService<AbwasserCapturingOptions, AbwasserBerechnungsOptions>
	{
		public event EventHandler<Talrovel.Common.UiServices.Progress.ProgressEvent> Progress;

		public event EventHandler<Talrovel.Core.Hydraulic.Shared.Events.MessageEvent> PublishMessage;

		public event EventHandler<Talrovel.Core.Hydraulic.Shared.Events.CreateTeilstreckeEvent> CreateTeilstrecke;

		/// <summary>The sections of the network: one waste-water section per component, joined to the sections sharing its nodes.</summary>
		TeilstreckenModell IAuslegungsService<AbwasserCapturingOptions, AbwasserBerechnungsOptions>.BerechneTeilstreckenModell(IMutablePipeNetwork network, IDictionary<string, TeilstreckenMerkmale> importierteTeilstreckenMerkmale, AbwasserCapturingOptions capturingOptions)
		{
			var modell = TeilstreckenModellErmittlung.Ermittle(network, importierteTeilstreckenMerkmale, bauteil =>
			{
				var teilstrecke = new AbwasserTeilstrecke
				{
					Medium = (bauteil as Talrovel.Core.PipeNetwork.Model.Bauteile.PipeSegment)?.Medium ?? bauteil.Anschlüsse.FirstOrDefault()?.Medium ?? Medium.Undefined,
				};
				teilstrecke.Einbauteile.Add(bauteil as Einbauteil ?? new Einbauteil { HauptBauteil = bauteil, ObjectId = bauteil.ObjectId, Name = bauteil.Name });
				teilstrecke.StartNode = new AbwasserKnoten(bauteil.Anschlüsse.FirstOrDefault()?.Node);
				teilstrecke.EndNode = new AbwasserKnoten(bauteil.Anschlüsse.Skip(1).FirstOrDefault()?.Node ?? teilstrecke.StartNode.Node);
				teilstrecke.EingangsPosition = teilstrecke.StartNode.Node?.Position ?? new Point3D();
				teilstrecke.AusgangsPosition = teilstrecke.EndNode.Node?.Position ?? new Point3D();
				CreateTeilstrecke?.Invoke(this, new Talrovel.Core.Hydraulic.Shared.Events.CreateTeilstreckeEvent { Teilstrecke = teilstrecke });
				return teilstrecke;
			});
			AbwasserKnoten.Verbinde(modell.AlleTeilstrecken.OfType<AbwasserTeilstrecke>().ToArray());
			return modell;
		}

		IAuslegungsErgebnis IAuslegungsService<AbwasserCapturingOptions, AbwasserBerechnungsOptions>.BerechneAuslegungsErgebnis(TeilstreckenModell teilstreckenModell, AbwasserBerechnungsOptions berechnungOptions)
			=> new AbwasserAuslegungsErgebnis(teilstreckenModell, (berechnungOptions as AbwasserBerechnungsParameter)?.Regenspende);
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Bauteile.Teilstrecken
{
	/// <summary>Attributes of a waste-water section.</summary>
	[Serializable]
	public partial class AbwasserTeilstreckenMerkmale : TeilstreckenMerkmale
	{
		public bool IstErdverlegt { get; set; }
	}

	/// <summary>A node of the section graph: where sections meet.</summary>
	public partial class AbwasserKnoten
	{
		public AbwasserKnoten(NetworkNode node)
		{
			Node = node;
		}

		public NetworkNode Node { get; }

		public List<Teilstrecke> Teilstrecken { get; } = new List<Teilstrecke>();

		/// <summary>Gives the sections sharing a network node one graph node.</summary>
		internal static void Verbinde(AbwasserTeilstrecke[] teilstrecken)
		{
			var knoten = new Dictionary<NetworkNode, AbwasserKnoten>();
			AbwasserKnoten Gemeinsam(AbwasserKnoten k)
			{
				if (k.Node == null) return k;
				if (!knoten.TryGetValue(k.Node, out var gemeinsam)) knoten[k.Node] = gemeinsam = k;
				return gemeinsam;
			}
			foreach (var teilstrecke in teilstrecken)
			{
				teilstrecke.StartNode = Gemeinsam(teilstrecke.StartNode);
				teilstrecke.EndNode = Gemeinsam(teilstrecke.EndNode);
				teilstrecke.StartNode.Teilstrecken.Add(teilstrecke);
				teilstrecke.EndNode.Teilstrecken.Add(teilstrecke);
			}
		}
	}

	/// <summary>A waste-water section; it flows from its start node to its end node.</summary>
	[Serializable]
	public partial class AbwasserTeilstrecke : Teilstrecke
	{
		public AbwasserTeilstrecke()
		{
			AuslegungsFall.Teilstrecke = this;
		}

		public new AbwasserTeilstreckenMerkmale Merkmale => base.Merkmale as AbwasserTeilstreckenMerkmale ?? new AbwasserTeilstreckenMerkmale();

		[NonSerialized] private AbwasserKnoten _startNode;
		[NonSerialized] private AbwasserKnoten _endNode;

		public AbwasserKnoten StartNode { get => _startNode; set => _startNode = value; }

		public AbwasserKnoten EndNode { get => _endNode; set => _endNode = value; }

	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	public partial class Teilstrecke
	{
		/// <summary>Where the flow enters the section (model coordinates).</summary>
		public Point3D EingangsPosition { get; set; }

		/// <summary>Where the flow leaves the section (model coordinates).</summary>
		public Point3D AusgangsPosition { get; set; }
	}

	public partial class AuslegungsFall
	{
		/// <summary>The sections leaving the end node of the section (set by the kernel, or taken from the section graph).</summary>
		public IEnumerable<Teilstrecke> AbgehendeTeilstrecken => Teilstrecke is AbwasserTeilstrecke a && a.EndNode != null
			? a.EndNode.Teilstrecken.OfType<AbwasserTeilstrecke>().Where(t => t != a && t.StartNode == a.EndNode).ToArray()
			: new Teilstrecke[0];

		/// <summary>The sections entering the start node of the section.</summary>
		public IEnumerable<Teilstrecke> EingehendeTeilstrecken => Teilstrecke is AbwasserTeilstrecke a && a.StartNode != null
			? a.StartNode.Teilstrecken.OfType<AbwasserTeilstrecke>().Where(t => t != a && t.EndNode == a.StartNode).ToArray()
			: new Teilstrecke[0];

		[NonSerialized] private Teilstrecke _teilstrecke;

		/// <summary>The section the design case belongs to.</summary>
		public Teilstrecke Teilstrecke { get => _teilstrecke; set => _teilstrecke = value; }
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Bauteile.Knoten
{
	public static partial class AbwasserKnotenExtensions
	{
		public static AbwasserKnoten GetAusgangsKnoten(this Teilstrecke teilstrecke) => ((AbwasserTeilstrecke)teilstrecke).EndNode;

		public static AbwasserKnoten GetEingangsKnoten(this Teilstrecke teilstrecke) => ((AbwasserTeilstrecke)teilstrecke).StartNode;
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Ergebnisse.AbwasserTeilstreckenErgebnis
{
	/// <summary>The flows of one usage type in a waste-water section.</summary>
	public partial class AbflussKennzahlErgebnis
	{
		public string AbflusskennzahlId { get; set; }
		public Volumenstrom SchmutzwasserAbflussQww { get; set; }
		public Volumenstrom SummeAnschlusswerte { get; set; }
	}

	/// <summary>What the calculation found for a waste-water section.</summary>
	[Serializable]
	public partial class AbwasserTeilstreckenErgebnis
	{
		public Volumenstrom SchmutzwasserAbflussQww { get; set; }
		public Volumenstrom RegenwasserabflussQr { get; set; }
		public Volumenstrom DauerAbflussQc { get; set; }
		public Volumenstrom PumpenFörderstromQp { get; set; }
		public Volumenstrom GesamtAbwasserAbflussQtot { get; set; }
		public Volumenstrom MaximalerAnschlussWert { get; set; }
		public List<AbflussKennzahlErgebnis> AbflussKennzahlErgebnisse { get; set; } = new List<AbflussKennzahlErgebnis>();
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Bauteile.KomplexeBauteile
{
	/// <summary>A waste-water T fitting.</summary>
	[Serializable]
	public partial class AbwasserTstück : Talrovel.Core.Hydraulic.Bauteile.KomplexeBauteile.Tstück
	{
	}

	/// <summary>A branch of a four-way fitting: the part at one of its connections.</summary>
	[Serializable]
	public partial class AbwasserKreuzstückZweig : Einbauteil
	{
		public Medium Medium { get; set; }
	}

	/// <summary>A component the program may generate (the flag is the component's).</summary>
	[Serializable]
	public abstract partial class AbwasserGenerierbaresBauteil : RohrnetzBauteil
	{
		protected bool Generiert;

		public override bool IstGeneriertesBauteil => Generiert;
	}

	/// <summary>A waste-water four-way fitting: four branches, one per connection.</summary>
	[Serializable]
	public partial class AbwasserKreuzstück : AbwasserGenerierbaresBauteil
	{
		public AbwasserKreuzstück()
		{
			Einbauteile = Enumerable.Range(1, 4).Select(i => new AbwasserKreuzstückZweig { HauptBauteil = this, Name = "Zweig" + i }).ToArray();
		}

		public IReadOnlyList<AbwasserKreuzstückZweig> Einbauteile { get; }

		public new bool IstGeneriertesBauteil { get => Generiert; set => Generiert = value; }

		/// <summary>The other components at the fitting's nodes.</summary>
		public IEnumerable<RohrnetzBauteil> AngeschlosseneBauteile => Anschlüsse.Where(a => a.Node != null)
			.SelectMany(a => a.Node.Anschlüsse).Select(a => a.Einbauteil).Where(b => b != this).Distinct().ToArray();

		/// <summary>Which branches are the main run (the kernel's choice is not here).</summary>
		public void BestimmeAbzweige()
		{
		}
	}
}

namespace Talrovel.Core.Hydraulic.Services.Rohrnetz
{
	public static partial class RohrnetzExtensions
	{
		/// <summary>Adds the component; its connections in order end at new nodes of the given ids.</summary>
		public static void AddObject(this IMutablePipeNetwork network, RohrnetzBauteil bauteil, string[] nodeIds)
		{
			network.AddObject(bauteil, nodeIds.Select(id => network.CreateNode(id, new Point3D(), Medium.Undefined)).ToArray());
		}
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Services.NetzwerkAnalyse
{
	/// <summary>The waste-water analysis rules (the kernel's rules are not here: the section-length rule of the stand-in).</summary>
	public partial class AbwasserAnalyseRuleRepository : IAnalyseRuleRepository
	{
		public AbwasserAnalyseRuleRepository(Func<IEnumerable<Teilstrecke>> teilstreckenFactory, Func<IAuslegungsErgebnis> auslegungsErgebnisFactory,
			Func<IImmutableOptions> optionsFactory, Func<IRohrfolgeProvider> rohrfolgeProviderFactory)
		{
			Rules = new IAnalyseRule[] { new TeilstreckenLängenRegel(teilstreckenFactory) };
		}

		public IEnumerable<IAnalyseRule> Rules { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Abwasser.Exceptions
{
	/// <summary>Sections drawn as foul water that carry vent air.</summary>
	public partial class SwStattLtTeilstreckenException : TalrovelException
	{
		public SwStattLtTeilstreckenException(Teilstrecke[] teilstrecken, DitaText ditaText) : base(ditaText)
		{
			Teilstrecken = teilstrecken;
		}

		public Teilstrecke[] Teilstrecken { get; }
	}

	/// <summary>A stack whose connection-free zone (100 cm above its outlet) has a branch.</summary>
	public partial class AnschlussfreieZone100CmException : TalrovelException
	{
		public AnschlussfreieZone100CmException(Teilstrecke[] teilstrecken, DitaText ditaText) : base(ditaText)
		{
			Teilstrecken = teilstrecken;
		}

		public Teilstrecke[] Teilstrecken { get; }
	}

	/// <summary>A stack whose connection-free zone (150 cm above its outlet) has a branch.</summary>
	public partial class AnschlussfreieZone150CmException : TalrovelException
	{
		public AnschlussfreieZone150CmException(Teilstrecke[] teilstrecken, DitaText ditaText) : base(ditaText)
		{
			Teilstrecken = teilstrecken;
		}

		public Teilstrecke[] Teilstrecken { get; }
	}

	/// <summary>A stack that needs a bypass line and has none.</summary>
	public partial class FehlendeUmgehungsLeitungException : TalrovelException
	{
		public FehlendeUmgehungsLeitungException(Teilstrecke[] teilstrecken, DitaText ditaText) : base(ditaText)
		{
			Teilstrecken = teilstrecken;
		}

		public Teilstrecke[] Teilstrecken { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Extensions
{
	public static partial class AbwasserAnschlussExtensions
	{
		/// <summary>The position of the node the connection ends at (null for an open connection).</summary>
		public static Point3D? TryGetAnschlussPosition(this Anschluss anschluss) => anschluss?.Node?.Position;
	}
}

namespace Talrovel.Core.Hydraulic.Services
{
	/// <summary>Gives all components of the last captured sections of a trade.</summary>
	public delegate IEnumerable<IRohrnetzBauteil> GetAlleBauteileFunc();
}

namespace Talrovel.Core.Hydraulic.Abwasser.Bauteile.Persistence
{
	/// <summary>Maps the waste-water components to their stored form.</summary>
	public partial class AbwasserBauteilMapper : Talrovel.Core.IronPersistence.Mapper.BauteilMapper
	{
	}
}

namespace Talrovel.Core.Hydraulic.Services.CapturingOptions { internal static class AbwasserKernelNamespaceAnchor { } }
namespace Talrovel.Core.Hydraulic.Shared.Services.Charts { internal static class AbwasserKernelNamespaceAnchor { } }
