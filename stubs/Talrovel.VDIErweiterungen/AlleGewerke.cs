// Stand-in for the maker's VDI extension data Talrovel.VDIErweiterungen: the repository of the extension data in the
// manufacturers' folder of the program data (ValidateVdi, 033); the stand-in reads none.
using System.Collections.Generic;
using Talrovel.VDIErweiterungen.Model;

namespace Talrovel.VDIErweiterungen.Repositories
{
	public partial class VdiDatenProviderErweiterungsRepository : IVdiDatenProviderErweiterungsRepository
	{
		public VdiDatenProviderErweiterungsRepository(string manufacturerFolder, bool readOnly)
		{
			ManufacturerFolder = manufacturerFolder;
		}

		public string ManufacturerFolder { get; }

		public IEnumerable<ErweiterungsVorlaufdaten> ErweiterungsVorlaufdaten { get; } = new ErweiterungsVorlaufdaten[0];
	}
}
