// Stand-in for the maker's component library Talrovel.Core.BauteilLibrary (outside code): the flags of a component's
// symbol (e.g. "insert_to_current_layer"), as the waste-water quick fix (026) reads them.
using System.Collections.Generic;

namespace Talrovel.Core.BauteilLibrary.Contracts
{
	public partial class ComponentSymbol
	{
		public IEnumerable<string> Flags { get; set; } = new string[0];
	}
}
