// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (sections): a section of a network, the
// attributes stored for it and the options a calculation ran with.
using System.Collections.Generic;

namespace Talrovel.Core.Hydraulic.Teilstrecken
{
	public partial class Teilstrecke
	{
		public string TeilstreckenId { get; set; }
	}

	/// <summary>Attributes of a section given by the user (stored per section id).</summary>
	public partial class TeilstreckenMerkmale
	{
		public string TeilstreckenId { get; set; }
	}

	/// <summary>Options of a trade as a calculation reads them.</summary>
	public partial interface IImmutableOptions
	{
	}
}
