// Stand-in for the maker's component library Talrovel.Core.BauteilLibrary: the symbols of the drawing library and
// the components mapped to them.
using System;
using System.Collections.Generic;

namespace Talrovel.Core.BauteilLibrary.Contracts
{
	public partial interface IComponentRepository
	{
	}

	public partial interface IComponent
	{
	}

	public partial interface IBauteilLibrary
	{
	}
}

namespace Talrovel.Core.BauteilLibrary.Model
{
	public enum componentKind
	{
		zchnZeichnungshilfe
	}
}

namespace Talrovel.Core.BauteilLibrary.Persistence
{
}

namespace Talrovel.Core.BauteilLibrary.Repositories
{
}
