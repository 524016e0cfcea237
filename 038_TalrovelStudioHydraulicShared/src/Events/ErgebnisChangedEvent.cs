using Talrovel.Core.Hydraulic.Model;
using Talrovel.Core.Hydraulic.Services.GewerkModel;

namespace Talrovel.Studio.Hydraulic.Shared.Events
{
	/// <summary>
	/// Published when a trade's calculation result changed; the result is null while none is valid.
	/// </summary>
	public class ErgebnisChangedEvent : GewerkAndDocumentEvent
	{
		public IAuslegungsErgebnis AuslegungsErgebnis { get; set; }
	}
}
