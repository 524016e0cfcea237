// Stand-in for the CAD interface Talrovel.Core.CadApi: the CAD exceptions the persistence part (037) names in its
// persistence maps.
using System;

namespace Talrovel.Core.CadApi.Exceptions
{
	[Serializable] public partial class ExternalCadException : Exception { }
	[Serializable] public partial class InvalidCadObjectException : Exception { }
	[Serializable] public partial class InvalidCadTextStyleException : Exception { }
}
