// Stand-in for the maker's hydraulic kernel Talrovel.Core.Hydraulic (services): the base of the rule-running
// services, the component factory, the kernel's events and exceptions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talrovel.Core.Hydraulic.Services
{
	public partial class HydraulicService<TRule>
	{
	}

	public partial interface IBauteilFactory
	{
	}

	public partial interface IBauteilPrefixRepository
	{
	}
}

namespace Talrovel.Core.Hydraulic.Services.Events
{
	public partial class BauteilOderTeilstreckenPropertyChangedEvent : Talrovel.Core.Hydraulic.Services.GewerkModel.GewerkAndDocumentEvent
	{
	}
}

namespace Talrovel.Core.Hydraulic.Services.Exceptions
{
	public partial class FatalServiceException : Exception
	{
	}

	public partial class NonFatalServiceException : Exception
	{
	}
}
