// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (what the trades' calculation controllers call, see
// 038 Services/BerechnungsController.cs): the calculation service of a trade (section model of a network, design
// result of a section model), the options controller handing out the capture and calculation options, the options
// status and the dialog asking for missing options; the flow paths of a network.
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model;

namespace Talrovel.Core.Hydraulic.Services.Auslegung
{
	/// <summary>The calculation kernel of a trade.</summary>
	public partial interface IAuslegungsService<TCapturingOptions, TBerechnungsOptions>
	{
		TeilstreckenModell BerechneTeilstreckenModell(IMutablePipeNetwork network, IDictionary<string, TeilstreckenMerkmale> importierteTeilstreckenMerkmale, TCapturingOptions capturingOptions);

		IAuslegungsErgebnis BerechneAuslegungsErgebnis(TeilstreckenModell teilstreckenModell, TBerechnungsOptions berechnungOptions);
	}
}

namespace Talrovel.Core.Hydraulic.Services.Optionen
{
	/// <summary>Hands out a trade's options in the form capture and calculation read them.</summary>
	public partial interface IAuslegungsOptionenController<TCapturingOptions, TBerechnungsOptions>
	{
		TCapturingOptions CapturingOptions { get; }

		TBerechnungsOptions BerechnungOptions { get; }
	}

	/// <summary>Whether a document's options are complete.</summary>
	public partial interface IOptionenStatusProvider
	{
	}
}

namespace Talrovel.Core.Hydraulic.Services
{
	public partial interface IHydraulicOptionen : Optionen.IOptionenStatusProvider
	{
	}
}

namespace Talrovel.Core.Hydraulic.UI.Common.Contracts
{
	/// <summary>The dialog that asks for a trade's missing options.</summary>
	public partial interface IFehlendeOptionenDialog
	{
	}
}

namespace Talrovel.Core.Hydraulic.Fließwege
{
	using System.Linq;
	using Talrovel.Core.PipeNetwork.Model.Bauteile;

	/// <summary>The flow paths of a network: one per consumer, the component a flow path ends at.</summary>
	public static partial class FließwegErmittlung
	{
		public static IEnumerable<IRohrnetzBauteil> GetEndBauteile(IPipeNetwork network) => network.Bauteile.Where(IstEndBauteil).ToArray();

		/// <summary>Whether a flow path ends at the component (a consumer).</summary>
		public static bool IstEndBauteil(IRohrnetzBauteil b) => b is Trinkwasser.Bauteile.Einbauteile.Verbraucher.IEinzelVerbraucher || b is Trinkwasser.Bauteile.KomplexeBauteile.IMischVerbraucher
			|| b is Heizung.Bauteile.Verbraucher.Heizflächen.Heizfläche || b is Heizung.Bauteile.Verbraucher.TrinkwasserErwärmerHeizung
			|| b is Abwasser.Bauteile.Einbauteile.EntwässerungsObjekt;

		/// <summary>
		/// The flow paths of the sections, one per consumer in the order of the sections: the sections from the network's start
		/// (the heat generator's section, else the first section at an open end that is no consumer's) along the shortest way
		/// through sections sharing a node to the consumer's section.
		/// </summary>
		public static IEnumerable<ITeilstreckenFolge> GetTeilstreckenFolgen(IEnumerable<Teilstrecke> teilstrecken)
		{
			var alle = teilstrecken.ToArray();
			var knoten = alle.ToDictionary(t => t, t => t.Bauteile.SelectMany(b => b.Anschlüsse).Select(a => a.Node).Where(n => n != null).Distinct().ToArray());
			var anKnoten = alle.SelectMany(t => knoten[t].Select(n => new { n, t })).ToLookup(x => x.n, x => x.t);
			var nachbarn = alle.ToDictionary(t => t, t => knoten[t].SelectMany(n => anKnoten[n]).Where(o => o != t).Distinct().ToArray());
			bool IstVerbraucher(Teilstrecke t) => t.Bauteile.Any(IstEndBauteil);
			var start = alle.FirstOrDefault(t => t.Bauteile.Any(b => b is Heizung.Bauteile.Erzeuger.WärmeErzeuger))
				?? alle.FirstOrDefault(t => !IstVerbraucher(t) && nachbarn[t].Length <= 1);
			var vorgänger = new Dictionary<Teilstrecke, Teilstrecke>();
			var offen = new Queue<Teilstrecke>();
			if (start != null)
			{
				vorgänger[start] = null;
				offen.Enqueue(start);
			}
			while (offen.Count > 0)
			{
				var teilstrecke = offen.Dequeue();
				foreach (var nachbar in nachbarn[teilstrecke].Where(n => !vorgänger.ContainsKey(n)))
				{
					vorgänger[nachbar] = teilstrecke;
					offen.Enqueue(nachbar);
				}
			}
			return alle.Where(t => IstVerbraucher(t) && vorgänger.ContainsKey(t)).Select((verbraucher, i) =>
			{
				var folge = new List<Teilstrecke>();
				for (var t = verbraucher; t != null; t = vorgänger[t])
				{
					folge.Insert(0, t);
				}
				return new AusgelegterFließweg { FließwegId = verbraucher.TeilstreckenId, LaufendeNummer = i + 1, TeilstreckenInFließrichtung = folge.ToArray() };
			}).ToArray();
		}
	}

	/// <summary>A flow path of a design result: its sections from the network's start to its consumer.</summary>
	public partial class AusgelegterFließweg : IAusgelegterFließweg
	{
		public string FließwegId { get; set; }

		public int LaufendeNummer { get; set; }

		public string Id => FließwegId;

		public IEnumerable<Teilstrecke> TeilstreckenInFließrichtung { get; set; }
	}
}
