using Talrovel.Core.Hydraulic.Services.GewerkModel;

namespace Talrovel.Studio.Hydraulic.Shared.Events
{
	/// <summary>
	/// Published when a trade's pipe network of a drawing was changed.
	/// </summary>
	public class RohrnetzChangedEvent : GewerkAndDocumentEvent
	{
	}
}
