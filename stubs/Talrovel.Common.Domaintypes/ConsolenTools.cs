// Stand-in for the maker's quantity value types Talrovel.Common.Domaintypes as the console calculation tools (022)
// register them: the repository of the value types that can be formatted for display (it knows none here).
namespace Talrovel.Common.Domaintypes.Contracts
{
	public partial interface IFormatableTypesRepository
	{
	}
}

namespace Talrovel.Common.Domaintypes
{
	public partial class FormatableTypesRepository : Contracts.IFormatableTypesRepository
	{
		public static FormatableTypesRepository Instance { get; } = new FormatableTypesRepository();
	}
}
