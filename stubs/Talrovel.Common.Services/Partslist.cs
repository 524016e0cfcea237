// Stand-in for the maker's Talrovel.Common.Services (outside code): the user-data store the host hands the print
// options of the parts list (016); it keeps nothing.
namespace Talrovel.Common.Services.Persistence
{
	using Talrovel.Common.Services.Contracts.Persistence;

	public partial class UserDataRepository : IUserDataRepository
	{
	}
}
