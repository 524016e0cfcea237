// Stand-in for the maker's Talrovel.VDIErweiterungen (outside code): the maker's extra data per
// manufacturer and VDI 3805 sheet that the VDI files do not carry (plain stand-in: data holders and the
// repository contract; the caller fills them).
using System.Collections.Generic;
using Talrovel.Common.Domaintypes;
using Talrovel.Common.Domaintypes.Hydraulik;
using Talrovel.VDIErweiterungen.Model;

namespace Talrovel.VDIErweiterungen.Repositories
{
	public partial interface IVdiDatenProviderErweiterungsRepository
	{
		IEnumerable<ErweiterungsVorlaufdaten> ErweiterungsVorlaufdaten { get; }
	}
}

namespace Talrovel.VDIErweiterungen.Model
{
	public partial class ErweiterungsVorlaufdaten
	{
		public string HerstellerId { get; set; }
		public int BlattNummer { get; set; }
		public BlattErweiterungsDaten Daten { get; set; }
	}

	public abstract partial class BlattErweiterungsDaten
	{
	}
}

namespace Talrovel.VDIErweiterungen.Model.Blatt17
{
	public partial class Blatt17ErweiterungsDaten : BlattErweiterungsDaten
	{
		public List<AuslegungsBereich> AuslegungsBereiche { get; set; } = new List<AuslegungsBereich>();
		public List<EntnahmeArmaturErweiterung> EntnahmeArmaturErweiterungen { get; set; } = new List<EntnahmeArmaturErweiterung>();
	}

	/// <summary>Design range of a thermostatic valve; Function is the C# body that builds its curve.</summary>
	public partial class AuslegungsBereich
	{
		public string ArtikelNummer { get; set; }
		public KvWert? KvWertMin { get; set; }
		public KvWert? KvWertMax { get; set; }
		public double DefaultAdjustment { get; set; }
		public string Function { get; set; }
	}

	public partial class EntnahmeArmaturErweiterung
	{
		public string ArtikelNummer { get; set; }
		public Volumenstrom? VrPwh { get; set; }
		public List<string> AvailableRegelungsIds { get; set; }
	}
}

namespace Talrovel.VDIErweiterungen.Model.Blatt20
{
	public partial class Blatt20ErweiterungsDaten : BlattErweiterungsDaten { }
}

namespace Talrovel.VDIErweiterungen.Model.Blatt29
{
	public partial class Blatt29ErweiterungsDaten : BlattErweiterungsDaten { }
}

namespace Talrovel.VDIErweiterungen.Model.Blatt44
{
	public partial class Blatt44ErweiterungsDaten : BlattErweiterungsDaten
	{
		public List<WohnungsstationErweiterung> WohnungsstationErweiterungen { get; set; } = new List<WohnungsstationErweiterung>();
	}

	public partial class WohnungsstationErweiterung
	{
		public string ArtikelNummer { get; set; }
		public DatanormLink DatanormLinkPwhcPumpe { get; set; }
		public int? AnzahlPlatten { get; set; }
		public Massenstrom? MaximalerHeizungsMassenstrom { get; set; }
	}
}
