// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic: the network objects the network explorer (032)
// lists for all trades: total flow paths, circulation circuits, supply areas, mixer circuits, distribution systems,
// the sections of ring mains and circulation systems.
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.Fließwege
{
	/// <summary>A flow path through the whole network.</summary>
	public partial interface IGesamtFließweg : IFließweg
	{
	}

	/// <summary>A circulation circuit.</summary>
	public partial interface IZirkulationsKreis : IFließweg
	{
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts.Ergebnisse
{
	using System.Linq;
	using Talrovel.Core.Hydraulic.Fließwege;

	public static partial class ZirkulationsAnlageAlleGewerkeExtensions
	{
		extension(ITrinkwasserZirkulationsAnlage anlage)
		{
			/// <summary>The sections of the system's circulation circuits.</summary>
			public IEnumerable<Teilstrecke> Teilstrecken
				=> anlage.ZirkulationsKreise.SelectMany(k => (k as ITeilstreckenFolge)?.TeilstreckenInFließrichtung ?? new Teilstrecke[0]).Distinct();
		}
	}
}

namespace Talrovel.Core.Hydraulic.Trinkwasser.Contracts
{
	/// <summary>The area a riser or distributor supplies.</summary>
	public partial class VersorgungsBereich
	{
		public IEnumerable<Teilstrecke> Teilstrecken { get; set; } = new Teilstrecke[0];
	}
}

namespace Talrovel.Core.Hydraulic.Heizung.Model
{
	/// <summary>A mixer circuit of a heating network.</summary>
	public partial class MischerSchaltung
	{
		public IRohrnetzBauteil Mischer { get; set; }
	}
}

namespace Talrovel.Core.Hydraulic.Fluid.Contracts
{
	/// <summary>A hydraulic distribution system (distributor with its circuits).</summary>
	public partial interface IHydraulischesVerteilsystem
	{
	}
}

namespace Talrovel.Core.Hydraulic.Fluid.Model { internal static class AlleGewerkeNamespaceAnchor { } }

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	public partial class Ringleitung
	{
		public IEnumerable<Teilstrecke> Teilstrecken { get; set; } = new Teilstrecke[0];
	}
}
