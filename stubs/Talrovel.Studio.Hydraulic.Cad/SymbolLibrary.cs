// Stand-in for the maker's Talrovel.Studio.Hydraulic.Cad (symbol library): the drawing library's symbols, one
// instance for the application. No symbol library is installed here, so it holds no symbols. And the drawing check
// before a capture (finds nothing).
using System.Collections.Generic;
using System.Linq;
using Talrovel.Core.BauteilLibrary.Contracts;
using Talrovel.Core.BauteilLibrary.Model;

namespace Talrovel.Studio.Hydraulic.Cad.SymbolLibrary
{
	public partial class BauteilLibrary : IBauteilLibrary
	{
		private readonly List<IComponent> _bauteile = new List<IComponent>();

		public static BauteilLibrary Instance { get; } = new BauteilLibrary();

		public IEnumerable<IComponent> Bauteile => _bauteile;

		/// <summary>The symbol with the id, null when the library has none.</summary>
		public IComponent TryGetSymbol(ComponentId id) => _bauteile.FirstOrDefault(b => b.Id == id);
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
