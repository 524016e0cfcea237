// Stand-in for the hydraulic kernel (Talrovel.Core.Hydraulic, its UI extensions): what the label models (002-005, 050) read.
namespace Talrovel.Core.Hydraulic.UI.Common.Extensions
{
	public static partial class DämmungExtensions
	{
		public static string GetDämmungsBeschreibung(Talrovel.Core.Hydraulic.RohrConfiguration.Model.Dämmung dämmung,
			Talrovel.Core.Products.IProduktfolgeProvider produktfolgeProvider, Talrovel.Core.Hydraulic.Teilstrecken.TeilstreckenTyp teilstreckenTyp, bool mitDicke)
			=> dämmung?.ToString();

		public static string GetDescription(this Talrovel.Core.Hydraulic.Teilstrecken.TeilstreckenTyp teilstreckenTyp) => teilstreckenTyp.Name;
	}
}

namespace Talrovel.Core.Hydraulic.RohrConfiguration.Model
{
	public partial class Dämmung
	{
		public Talrovel.Common.Domaintypes.Geometrie.Länge? DämmschichtDicke { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	public partial class Teilstrecke
	{
		public Talrovel.Core.Hydraulic.RohrConfiguration.Model.Dämmung Dämmung { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	/// <summary>How the insulation of a section is found.</summary>
	public enum DämmstoffBerechnungsArt
	{
		Keine,
		KeineDämmung,
		ÜberProduktFolge,
		Enstpsrechend_DIN_EN_806_4_A2_Abbildung_1,
		AutomatischNachHeizungsnorm
	}

	public partial class Teilstrecke
	{
		public Talrovel.Core.Hydraulic.Model.AuslegungsGründe AuslegungsGründe { get; set; }

		public Talrovel.Common.Domaintypes.Geometrie.Volumen Inhalt { get; set; }
	}

	public partial class TeilstreckenMerkmale
	{
		public string BauabschnittId { get; set; }
	}

	public partial class Rohr
	{
		public string Produktname { get; set; }
		public Talrovel.Common.Domaintypes.Geometrie.Durchmesser Aussendurchmesser { get; set; }
		public Talrovel.Common.Domaintypes.Geometrie.Durchmesser Innendurchmesser { get; set; }
		public Talrovel.Common.Domaintypes.Geometrie.Länge WanddickeRohr { get; set; }
		public string DaMals { get; set; }
		public Talrovel.Common.Domaintypes.Thermodynamik.Wärmeleitfähigkeit MittlereWärmeleitfähigkeitRohr { get; set; }
		public Talrovel.Common.Domaintypes.Thermodynamik.Wärmeleitfähigkeit? MittlereWärmeleitfähigkeitDämmung { get; set; }
	}
}
