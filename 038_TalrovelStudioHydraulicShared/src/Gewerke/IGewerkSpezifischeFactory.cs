namespace Talrovel.Studio.Hydraulic.Shared.Gewerke
{
	/// <summary>
	/// Creates T from the container of the active drawing and trade.
	/// </summary>
	public interface IGewerkSpezifischeFactory<out T>
	{
		T Create();
	}
}
