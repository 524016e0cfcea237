// Stand-in for the maker's Talrovel.Common.Services (configuration, as the simulation plug-in (039) calls it): the
// configuration sections are .NET configuration sections; the attributes mark a section and its properties as
// editable by the user.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Common.Services.Contracts.Configuration
{
	public abstract partial class ExtendedConfigurationSection
	{
		private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

		/// <summary>The value of a configuration property; unset, the default of its [ConfigurationProperty].</summary>
		protected object this[string name]
		{
			get
			{
				if (_values.TryGetValue(name, out var value)) return value;
				return GetType().GetProperties()
					.Select(p => (System.Configuration.ConfigurationPropertyAttribute)Attribute.GetCustomAttribute(p, typeof(System.Configuration.ConfigurationPropertyAttribute)))
					.FirstOrDefault(a => a?.Name == name)?.DefaultValue;
			}
			set => _values[name] = value;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public partial class UserEditableConfigurationSectionAttribute : Attribute
	{
		public UserEditableConfigurationSectionAttribute(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public partial class UserEditableConfigurationPropertyAttribute : Attribute
	{
	}
}
