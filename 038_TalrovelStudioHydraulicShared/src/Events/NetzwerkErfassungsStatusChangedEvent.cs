using Talrovel.Core.Hydraulic.Services.GewerkModel;
using Talrovel.Studio.Hydraulic.Shared.Services;

namespace Talrovel.Studio.Hydraulic.Shared.Events
{
	/// <summary>
	/// Published by a trade's capture controller when its capture status changes.
	/// </summary>
	public class NetzwerkErfassungsStatusChangedEvent : GewerkAndDocumentEvent
	{
		public NetzwerkErfassungsStatusChangedEvent(IGewerk gewerk, NetzwerkErfassungsStatus alterStatus, NetzwerkErfassungsStatus neuerStatus)
		{
			Gewerk = gewerk;
			AlterStatus = alterStatus;
			NeuerStatus = neuerStatus;
		}

		public NetzwerkErfassungsStatus AlterStatus { get; }

		public NetzwerkErfassungsStatus NeuerStatus { get; }
	}
}
