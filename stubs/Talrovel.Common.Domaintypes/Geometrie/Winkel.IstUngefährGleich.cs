// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): comparing angles within a small
// tolerance (0.001°).
using System;

namespace Talrovel.Common.Domaintypes.Geometrie
{
	public partial struct Winkel
	{
		public bool IstUngefährGleich(Winkel other) => Math.Abs(InGrad - other.InGrad) < 0.001;
	}
}
