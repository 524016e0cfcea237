// Stand-in for the application engine Talrovel.Studio.Engine (outside code): what the parts-list commands (042)
// set on the overlay-viewer command, and the reporting command namespace they import.
namespace Talrovel.Studio.Engine.CommandModel
{
	public abstract partial class OverlayViewerCommand
	{
		/// <summary>May the preparation run without the user waiting on it.</summary>
		public bool CanExecuteNonInteractiveAsync { get; set; }
	}
}

namespace Talrovel.Studio.Engine.Commands.Reporting
{
	internal static class PartslistNamespaceAnchor
	{
	}
}
