// Stand-in for the maker's framework Talrovel.Common.Services: the options of a service rule, which the hydraulic
// capture rules (036) create.
using Talrovel.Common.Services.Contracts;

namespace Talrovel.Common.Services
{
	[System.Serializable]
	public partial class ServiceRuleOptions : IServiceRuleOptions
	{
		public bool IsEnabled { get; set; } = true;
	}
}
