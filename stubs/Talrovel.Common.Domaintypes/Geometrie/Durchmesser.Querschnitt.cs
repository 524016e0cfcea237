// Stand-in for the maker's Talrovel.Common.Domaintypes (outside code): the cross-section of a diameter.
using System;

namespace Talrovel.Common.Domaintypes.Geometrie
{
	public partial struct Durchmesser
	{
		public Fläche Querschnitt => Fläche.FromM2(Math.PI * InMeter * InMeter / 4);
	}
}
