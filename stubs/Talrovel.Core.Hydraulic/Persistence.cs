// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (persistence of attributes in CAD objects):
// the attributes stored in a CAD object's data blob and the controller that reads and writes them.
using System;
using System.Collections.Generic;
using Talrovel.Core.Hydraulic.Teilstrecken;
using Talrovel.Core.PipeNetwork.Model.Bauteile;

namespace Talrovel.Core.Hydraulic.Persistence
{
	/// <summary>A blob of binary data kept somewhere (e.g. in a CAD object).</summary>
	public partial interface IBlobStore
	{
		byte[] TryGetBlob();
	}

	/// <summary>Symbol id of a CAD object.</summary>
	public partial class CadSymbolId
	{
	}

	/// <summary>Attributes stored in a CAD object: of its component and of the sections through it.</summary>
	public partial class CadEntityMerkmale
	{
	}

	public partial class ErfassteTeilstreckenMerkmale
	{
	}

	public partial class IronPersistenceMerkmaleController
	{
	}
}
