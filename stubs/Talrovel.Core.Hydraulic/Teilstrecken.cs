// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (sections): a section of a network (the
// components it runs through), the attributes stored for it and the options a calculation ran with.
using System;
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Geometrie;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.Core.Hydraulic.Bauteile.Einbauteile;

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	public enum TeilstreckenTyp
	{
		Unbekannt,
		Stockwerksleitung,
		Steigleitung,
		Verteilleitung,
		Einzelzuleitung,
		Zirkulationsleitung,
		// Section types of the drinking-water options (persistence part 037).
		Trinkwasser_KonstanterJahreswertKaltwasser,
		Trinkwasser_KonstanterJahreswertWarmwasser,
		Trinkwasser_InstallationPWC
	}

	[Serializable]
	public partial class Teilstrecke
	{
		public string TeilstreckenId { get; set; }

		public Medium Medium { get; set; }

		public List<Einbauteil> Einbauteile { get; set; } = new List<Einbauteil>();

		public TeilstreckenMerkmale Merkmale { get; private set; } = new TeilstreckenMerkmale();

		public void SetMerkmale(TeilstreckenMerkmale merkmale)
		{
			Merkmale = merkmale;
		}
	}

	/// <summary>Attributes of a section given by the user (stored per section id).</summary>
	[Serializable]
	public partial class TeilstreckenMerkmale
	{
		public string TeilstreckenId { get; set; }

		public int TeilstreckenNummer { get; set; }

		public bool IstFestgelegteTeilstreckenNummer { get; set; }

		public TeilstreckenTyp? FestgelegterTeilstreckenTyp { get; set; }

		public TeilstreckenTyp? TeilstreckenTypAusZeichnung { get; set; }

		public Länge? FestgelegteLänge { get; set; }

		public int? FestgelegteAnzahlWinkel90Grad { get; set; }

		public int? FestgelegteAnzahlWinkel45Grad { get; set; }

		/// <summary>Whether the user set any value.</summary>
		public bool HasUserValues => IstFestgelegteTeilstreckenNummer || FestgelegterTeilstreckenTyp != null || FestgelegteLänge != null
			|| FestgelegteAnzahlWinkel90Grad != null || FestgelegteAnzahlWinkel45Grad != null;
	}

	public static partial class TeilstreckenTypMediumValidator
	{
		/// <summary>Whether a section of the type may carry the medium (the kernel's table is not here: every type may).</summary>
		public static bool IsValidTeilstreckenTyp(TeilstreckenTyp teilstreckenTyp, Medium medium) => true;
	}

	/// <summary>Options of a trade as a calculation reads them.</summary>
	public partial interface IImmutableOptions
	{
	}
}
