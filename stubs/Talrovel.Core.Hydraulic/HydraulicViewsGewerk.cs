// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (trade model): what the hydraulic toolbar (040)
// reads of a trade: the medium shown, the default medium, the layers labelled.
using System.Collections.Generic;
using System.Linq;
using Talrovel.Common.Domaintypes.Hydraulik;

namespace Talrovel.Core.Hydraulic.Services.GewerkModel
{
	public partial interface IGewerk
	{
		Medium ActiveMedium { get; set; }

		Medium DefaultMedium { get; }

		/// <summary>CAD layers whose objects the labelling works on.</summary>
		IEnumerable<string> ZuBeschriftendeLayer { get; }
	}

	public partial class Gewerk
	{
		public Medium ActiveMedium { get; set; }

		public Medium DefaultMedium => Medien.FirstOrDefault();

		public IEnumerable<string> ZuBeschriftendeLayer => ZuErfassendeLayer;
	}
}
