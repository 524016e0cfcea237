// Stand-in for the maker's framework Talrovel.Common.Services (service rules and configuration store): rules are
// named, ordered by priority and can be switched off; the configuration store hands out one settings object per
// type (made new on first request).
using System;
using System.Collections.Generic;

namespace Talrovel.Common.Services.Contracts
{
	public partial interface IServiceRuleOptions
	{
	}

	public partial interface IServiceRule
	{
		string LocalizedName { get; set; }
		string Description { get; }
		int Priority { get; set; }
		IServiceRuleOptions Options { get; }
		void LoadOptions();
	}
}

namespace Talrovel.Common.Services
{
	using Talrovel.Common.Services.Contracts;

	public abstract partial class ServiceRule : IServiceRule
	{
		protected ServiceRule(string localizedName, string description)
		{
			LocalizedName = localizedName;
			Description = description;
		}

		public string LocalizedName { get; set; }
		public string Description { get; }
		public int Priority { get; set; }
		public bool IsEnabled { get; set; } = true;
		public virtual IServiceRuleOptions Options => null;

		public virtual void LoadOptions()
		{
		}
	}
}

namespace Talrovel.Common.Services.Contracts.Configuration
{
	public partial interface IConfigurationDataRepository
	{
		T GetObject<T>(string name = null) where T : new();
	}
}

namespace Talrovel.Common.Services.Persistence
{
	using Talrovel.Common.Services.Contracts.Configuration;

	public partial class ConfigurationDataRepository : IConfigurationDataRepository
	{
		private readonly Dictionary<string, object> _objects = new Dictionary<string, object>();

		public ConfigurationDataRepository(string directory)
		{
			Directory = directory;
		}

		public string Directory { get; }

		public T GetObject<T>(string name = null) where T : new()
		{
			var key = typeof(T).FullName + "/" + name;
			if (!_objects.TryGetValue(key, out var value))
			{
				value = new T();
				_objects[key] = value;
			}
			return (T)value;
		}
	}
}
