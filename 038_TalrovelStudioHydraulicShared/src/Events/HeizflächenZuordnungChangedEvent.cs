namespace Talrovel.Studio.Hydraulic.Shared.Events
{
	/// <summary>
	/// Published on a drawing when the assignment of heating surfaces changed; a null handle means
	/// all heating surfaces.
	/// </summary>
	public class HeizflächenZuordnungChangedEvent
	{
		public string Handle { get; set; }
	}
}
