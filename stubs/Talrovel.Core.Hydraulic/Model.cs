// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (result model): the stored result of a trade
// (network, section model, design result, messages) as the persistence parts load and save it.
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model;

namespace Talrovel.Core.Hydraulic.Model
{
	/// <summary>Result of a calculation of a trade's network.</summary>
	public partial interface IAuslegungsErgebnis
	{
	}

	/// <summary>The sections a calculation found in a network.</summary>
	public partial class TeilstreckenModell
	{
		public List<Teilstrecke> AlleTeilstrecken { get; set; } = new List<Teilstrecke>();
	}

	/// <summary>What is stored of a trade's last calculation.</summary>
	public partial class ErgebnisModell
	{
		public IMutablePipeNetwork NetzwerkModell { get; set; }

		public TeilstreckenModell TeilstreckenModell { get; set; }

		public IAuslegungsErgebnis AuslegungsErgebnis { get; set; }
	}
}
