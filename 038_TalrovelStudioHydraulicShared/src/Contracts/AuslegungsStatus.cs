namespace Talrovel.Studio.Hydraulic.Shared.Contracts
{
	/// <summary>
	/// Whether the last calculation result of a trade still belongs to its current inputs.
	/// </summary>
	public enum AuslegungsStatus
	{
		UnBerechnet,
		Berechnet
	}
}
