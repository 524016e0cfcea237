namespace Talrovel.Studio.Hydraulic.Shared.Services
{
	/// <summary>
	/// Capture state of a trade's network: not yet captured, captured, or failed.
	/// </summary>
	public enum NetzwerkErfassungsStatus
	{
		NichtBereit,
		Erfasst,
		Defekt
	}
}
