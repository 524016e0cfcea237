// Stand-in for the hydraulic kernel Talrovel.Core.Hydraulic: a section is a labellable object of the network.
namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	public partial class Teilstrecke : Talrovel.Core.PipeNetwork.Model.Bauteile.IBeschriftbar
	{
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	using Talrovel.Common.Domaintypes.Hydraulik;

	public partial class Teilstrecke
	{
		/// <summary>The label type of a section of a medium and type ("medium;type").</summary>
		public static string GetBeschriftungsTyp(Medium medium, TeilstreckenTyp teilstreckenTyp) => $"{medium};{teilstreckenTyp}";
	}
}

namespace Talrovel.Core.Hydraulic.Teilstrecken.Extensions
{
	using Talrovel.Common.Domaintypes.Hydraulik;

	public static partial class TeilstreckenExtensions
	{
		/// <summary>Whether the section carries a return medium.</summary>
		public static bool IstRücklaufTeilstrecke(this Teilstrecke teilstrecke)
			=> teilstrecke.Medium == Medium.HeizungswasserRücklauf || teilstrecke.Medium == Medium.Zirkulation || teilstrecke.Medium == Medium.TrinkwasserZirkulation;
	}
}

namespace Talrovel.Core.Hydraulic.Services
{
	using System.Collections.Generic;
	using System.Linq;
	using Talrovel.Core.BauteilLibrary.Repositories;

	public partial interface IBauteilFactory
	{
		/// <summary>The registered component classes of all trades.</summary>
		IEnumerable<BauteilKlassenInfo> GetRegisteredBauteilKlassen();
	}

	public partial class BauteilFactory
	{
		public IEnumerable<BauteilKlassenInfo> GetRegisteredBauteilKlassen()
			=> _klassen.Select(k => new BauteilKlassenInfo { BauteilType = k.Item2.BauteilTyp }).ToArray();
	}
}

namespace Talrovel.Core.Hydraulic.Model
{
	using System.Collections.Generic;
	using System.Linq;
	using Talrovel.Core.Hydraulic.Teilstrecken;

	public partial interface IAuslegungsErgebnis
	{
		/// <summary>The sections on the least favourable flow paths.</summary>
		IEnumerable<Teilstrecke> GetTeilstreckenVonUngünstigstenFließwegen();
	}

	public abstract partial class KernelAuslegungsErgebnis
	{
		public IEnumerable<Teilstrecke> GetTeilstreckenVonUngünstigstenFließwegen()
			=> TeilstreckenFolgen.SelectMany(f => f.TeilstreckenInFließrichtung).Distinct().ToArray();
	}
}
