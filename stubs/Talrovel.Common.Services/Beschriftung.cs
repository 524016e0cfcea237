// Stand-in for the maker's Talrovel.Common.Services: the application data store the labelling parts (008) read
// their options from (an object per key; a new one when asked to create it).
namespace Talrovel.Common.Services.Contracts.Persistence
{
	public partial interface IApplicationDataRepository
	{
		T GetObject<T>(string key, bool createIfNotExisting) where T : class, new();
	}
}

namespace Talrovel.Common.Services.CompositeCommand.WpfImpl { internal static class HydraulicViewsNamespaceAnchor { } }
