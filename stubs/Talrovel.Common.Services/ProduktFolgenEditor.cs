// Stand-in for the maker's framework Talrovel.Common.Services (configuration): what the product-sequence editor
// (052) calls: the configuration-section base and storing a configuration object.
namespace Talrovel.Common.Services.Contracts.Configuration
{
	/// <summary>Base of the program's configuration sections.</summary>
	public abstract partial class ExtendedConfigurationSection
	{
	}

	public partial interface IConfigurationDataRepository
	{
		/// <summary>Stores the object as the one of its type (and name).</summary>
		void SaveObject<T>(T value, string name = null) where T : new();
	}
}

namespace Talrovel.Common.Services.Persistence
{
	public partial class ConfigurationDataRepository
	{
		public void SaveObject<T>(T value, string name = null) where T : new()
		{
			_objects[typeof(T).FullName + "/" + name] = value;
		}
	}
}
