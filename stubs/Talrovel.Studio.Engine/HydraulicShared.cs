// Stand-in for the application engine Talrovel.Studio.Engine: what the hydraulic shared part (038) calls: the
// generic property-changed event of the global aggregator and the product information source of the settings.
using Talrovel.Core.Material.Contracts;

namespace Talrovel.Studio.Engine.Events
{
	/// <summary>Published on the global aggregator when an application-wide property changed.</summary>
	public partial class PropertyChangedEvent : GlobalEvent
	{
		public string PropertyName { get; set; }

		public object PropertyValue { get; set; }
	}
}

namespace Talrovel.Studio.Engine.Settings
{
	public partial class EngineSettings
	{
		public ProductInformationSource ProductInformationSource { get; set; }
	}
}

namespace Talrovel.Studio.Engine.Infos
{
	using Talrovel.Common.Installation;

	public partial interface IApplicationInfo
	{
		/// <summary>The installation (product variant) of the program.</summary>
		InstallationInfo InstallationInfo { get; }
	}

	public partial class ApplicationInfo
	{
		public InstallationInfo InstallationInfo { get; } = new InstallationInfo();
	}
}
