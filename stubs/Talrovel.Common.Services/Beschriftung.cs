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

namespace Talrovel.Common.Services.Contracts.Persistence
{
	using System.Collections.Generic;

	/// <summary>Keeps the application's objects by key in memory (a new one when asked to create it).</summary>
	public partial class ApplicationDataRepository : IApplicationDataRepository
	{
		private readonly Dictionary<string, object> _objects = new Dictionary<string, object>();

		public T GetObject<T>(string key, bool createIfNotExisting) where T : class, new()
		{
			if (_objects.TryGetValue(key, out var value)) return value as T;
			if (!createIfNotExisting) return null;
			var created = new T();
			_objects[key] = created;
			return created;
		}
	}
}
