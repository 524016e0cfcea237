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
	/// <summary>
	/// The type of a section: a name; the trades name theirs by their own enums (FromEnumValue), the older types are
	/// named members.
	/// </summary>
	[Serializable]
	public partial struct TeilstreckenTyp : IEquatable<TeilstreckenTyp>
	{
		public enum Trinkwasser { Stockwerksleitung, Steigleitung, Verteilungsleitung, Einzelzuleitung, Zirkulationsleitung }
		public enum Heizung { Anbindeleitung, Steigleitung, Verteilungsleitung }
		public enum Abwasser { Anschlussleitung, Fallleitung, Sammelleitung, Grundleitung, Lüftungsleitung }

		private TeilstreckenTyp(string name)
		{
			Name = name;
		}

		public string Name { get; set; }

		public static TeilstreckenTyp Unbekannt => new TeilstreckenTyp(nameof(Unbekannt));
		public static TeilstreckenTyp Stockwerksleitung => new TeilstreckenTyp(nameof(Stockwerksleitung));
		public static TeilstreckenTyp Steigleitung => new TeilstreckenTyp(nameof(Steigleitung));
		public static TeilstreckenTyp Verteilleitung => new TeilstreckenTyp(nameof(Verteilleitung));
		public static TeilstreckenTyp Einzelzuleitung => new TeilstreckenTyp(nameof(Einzelzuleitung));
		public static TeilstreckenTyp Zirkulationsleitung => new TeilstreckenTyp(nameof(Zirkulationsleitung));
		// Section types of the drinking-water options (persistence part 037).
		public static TeilstreckenTyp Trinkwasser_KonstanterJahreswertKaltwasser => new TeilstreckenTyp(nameof(Trinkwasser_KonstanterJahreswertKaltwasser));
		public static TeilstreckenTyp Trinkwasser_KonstanterJahreswertWarmwasser => new TeilstreckenTyp(nameof(Trinkwasser_KonstanterJahreswertWarmwasser));
		public static TeilstreckenTyp Trinkwasser_InstallationPWC => new TeilstreckenTyp(nameof(Trinkwasser_InstallationPWC));

		/// <summary>The type a trade's enum value names.</summary>
		public static TeilstreckenTyp FromEnumValue(Enum value) => new TeilstreckenTyp(value.ToString());

		public bool Equals(TeilstreckenTyp other) => Name == other.Name;
		public override bool Equals(object obj) => obj is TeilstreckenTyp other && Equals(other);
		public override int GetHashCode() => Name?.GetHashCode() ?? 0;
		public override string ToString() => Name;
		public static bool operator ==(TeilstreckenTyp a, TeilstreckenTyp b) => a.Equals(b);
		public static bool operator !=(TeilstreckenTyp a, TeilstreckenTyp b) => !a.Equals(b);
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
			|| FestgelegteAnzahlWinkel90Grad != null || FestgelegteAnzahlWinkel45Grad != null || FestgelegteNennweite != null;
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
