// Stand-in for the maker's Talrovel.Studio.Hydraulic.Cad (symbol library): the drawing library's symbols, one
// instance for the application: the symbols of the program's symbol library (ProgramData/Bauteile.xml, as the kernel's
// component repository reads it). And the drawing check before a capture (finds nothing).
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.BauteilLibrary.Model;

namespace Talrovel.Studio.Hydraulic.Cad.SymbolLibrary
{
	public partial class BauteilLibrary : IBauteilLibrary
	{
		public static BauteilLibrary Instance { get; } = new BauteilLibrary();

		public IEnumerable<IComponent> Bauteile => Talrovel.Core.BauteilLibrary.Repositories.ComponentRepository.DefaultInstance.Components;

		/// <summary>The symbol with the id, null when the library has none.</summary>
		public IComponent TryGetSymbol(ComponentId id) => Bauteile.FirstOrDefault(b => b.Id == id);
	}
}

namespace Talrovel.Studio.Hydraulic.Cad.Services.DrawingValidation
{
	/// <summary>Checks the drawing of a trade before a capture (the checks are not here: it finds nothing).</summary>
	public partial class ZeichnungsValidierungsService : IZeichnungsValidierungsService
	{
		public void Validiere(string gewerkId)
		{
		}
	}
}
