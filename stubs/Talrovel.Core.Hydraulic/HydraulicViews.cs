// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic: what the hydraulic view models and views
// (040, 041) call: flow paths, the design result's sections and components, section attributes the views edit,
// analysis rules, option events.
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.Hydraulic.Fließwege;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.Fließwege
{
	/// <summary>A chain of sections in flow direction.</summary>
	public partial interface ITeilstreckenFolge
	{
		string Id { get; }
		IEnumerable<Teilstrecke> TeilstreckenInFließrichtung { get; }
	}

	/// <summary>A flow path of a network.</summary>
	public partial interface IFließweg
	{
		string FließwegId { get; }

		int LaufendeNummer { get; }
	}

	/// <summary>A flow path of a design result.</summary>
	public partial interface IAusgelegterFließweg : ITeilstreckenFolge, IFließweg
	{
	}
}

namespace Talrovel.Core.Hydraulic.Model
{
	public partial interface IAuslegungsErgebnis
	{
		IEnumerable<Teilstrecke> Teilstrecken { get; }
		IEnumerable<IRohrnetzBauteil> Bauteile { get; }
		IEnumerable<ITeilstreckenFolge> TeilstreckenFolgen { get; }
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	public enum BetriebsFall
	{
		Abwasser,
		Schmutzwasser,
		Flüssigdung,
		// Operating cases of the drinking-water sections (044, 047).
		Auslegung,
		ZirkulationsAuslegung,
		Zirkulation,
		Pwh,
		Kühlung,
		EIS
	}

	/// <summary>The pipe of a section.</summary>
	[Serializable]
	public partial class Rohr
	{
		public int? Nennweite { get; set; }

		public Talrovel.Common.Domaintypes.DatanormLink DatanormLink { get; set; }
	}

	/// <summary>Insulation fixed for a section.</summary>
	[Serializable]
	public partial class FestgelegteDämmung
	{
		public string FestgelegteProduktfolgeId { get; set; }
	}

	public partial class Teilstrecke
	{
		/// <summary>The components the section runs through (the main components of its parts).</summary>
		public IEnumerable<IRohrnetzBauteil> Bauteile => Einbauteile.Select(e => ((IRohrnetzBauteil)e).HauptBauteil).Distinct().ToArray();

		public bool IstBauteilInterneTeilstrecke { get; set; }

		public bool HasUserValues => Merkmale.HasUserValues;

		public Talrovel.Common.Domaintypes.Geometrie.Länge Länge { get; set; }

		private Rohr _rohr = new Rohr();

		/// <summary>The section's pipe. The stand-in sizes nothing: the pipe has the nominal size fixed for the section.</summary>
		public Rohr Rohr
		{
			get
			{
				_rohr.Nennweite = _rohr.Nennweite ?? Merkmale?.FestgelegteNennweite;
				return _rohr;
			}
			set => _rohr = value;
		}
	}

	public partial class TeilstreckenMerkmale
	{
		public int? FestgelegteNennweite { get; set; }

		public TeilstreckenTyp? TeilstreckenTyp => FestgelegterTeilstreckenTyp ?? TeilstreckenTypAusZeichnung;

		public int AnzahlMuffen { get; set; }

		public int AnzahlWinkel90Grad => FestgelegteAnzahlWinkel90Grad ?? 0;

		public int AnzahlWinkel45Grad => FestgelegteAnzahlWinkel45Grad ?? 0;

		public string FestgelegteRohrFolgeId { get; set; }

		public FestgelegteDämmung FestgelegteDämmung { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken.Merkmale { internal static class HydraulicViewsNamespaceAnchor { } }

namespace Talrovel.Core.Hydraulic.Bauteile.Einbauteile
{
	public partial class Einbauteil
	{
		protected override IRohrnetzBauteil GetHauptBauteil() => (IRohrnetzBauteil)HauptBauteil ?? this;
	}
}

namespace Talrovel.Core.Hydraulic.Services.NetzwerkAnalyse
{
	/// <summary>One group of a rule's result, with its colour.</summary>
	public partial class AnalyseErgebnisItem
	{
		public string Name { get; set; }
		public System.Drawing.Color? Color { get; set; }
	}

	public partial class AnalyseErgebnis
	{
		public AnalyseErgebnisItem[] Items { get; set; }
	}

	/// <summary>A rule that analyses a network.</summary>
	public partial interface IAnalyseRule
	{
		string Name { get; }
		bool CanExecute { get; }
		AnalyseErgebnis Execute();
	}

	public partial interface IAnalyseRuleRepository
	{
		IEnumerable<IAnalyseRule> Rules { get; }
	}

	/// <summary>The rule each trade's repository holds: it classifies the captured sections by their length.</summary>
	public partial class TeilstreckenLängenRegel : IAnalyseRule
	{
		private static readonly (double BisMeter, string Name, System.Drawing.Color Farbe)[] Klassen =
		{
			(1, "< 1 m", System.Drawing.Color.Green), (5, "1 m bis < 5 m", System.Drawing.Color.Orange), (double.MaxValue, ">= 5 m", System.Drawing.Color.Red),
		};

		private readonly Func<IEnumerable<Teilstrecke>> _teilstreckenFactory;

		public TeilstreckenLängenRegel(Func<IEnumerable<Teilstrecke>> teilstreckenFactory)
		{
			_teilstreckenFactory = teilstreckenFactory;
		}

		public string Name => "Teilstreckenlänge";

		public bool CanExecute => _teilstreckenFactory().Any();

		/// <summary>One item per length class the sections fall in, with the number of its sections.</summary>
		public AnalyseErgebnis Execute() => new AnalyseErgebnis
		{
			Items = _teilstreckenFactory().GroupBy(t => Klassen.First(k => t.Länge.InMeter < k.BisMeter)).OrderBy(g => g.Key.BisMeter)
				.Select(g => new AnalyseErgebnisItem { Name = $"{g.Key.Name}: {g.Count()}", Color = g.Key.Farbe }).ToArray(),
		};
	}
}
