namespace Talrovel.Studio.Hydraulic.Shared.Contracts
{
	/// <summary>
	/// Wie weit die Teilstrecken der Zeichnung erfasst sind.
	/// </summary>
	public enum TeilstreckenErfassungsStatus
	{
		NichtErfasst,
		Unvollständig,
		Vollständig
	}
}
