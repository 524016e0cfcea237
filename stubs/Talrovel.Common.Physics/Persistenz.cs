// Stand-in for the maker's physics library Talrovel.Common.Physics: what the persistence part (037) names in its
// persistence maps (fluids, operating points, calculation exceptions).
using System;

namespace Talrovel.Common.Physics.Fluids
{
	public partial interface IFluid { }

	public partial class Fluid : IFluid { }
}

namespace Talrovel.Common.Physics.Hydraulics
{
	[Serializable] public partial class BetriebsPunkt { }
	[Serializable] public partial class PumpOperationPoint { }
}

namespace Talrovel.Common.Physics.Exceptions
{
	[Serializable] public partial class InvalidInlinerLengthsException : Exception { }
}

namespace Talrovel.Common.Physics.WärmetauscherBerechnung
{
	[Serializable] public partial class WärmetauscherBerechnungsException : Exception { }
}
