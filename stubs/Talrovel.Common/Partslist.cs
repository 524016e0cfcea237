// Stand-in for the maker's Talrovel.Common.UiServices progress events (outside code): the step counter of a
// progress event that the parts-list parts (015, 016, 042) publish.
namespace Talrovel.Common.UiServices.Progress
{
	public partial class ProgressEvent
	{
		public ProgressEvent(string text, int progressMaximum)
			: this(text)
		{
			ProgressMaximum = progressMaximum;
		}

		public int ProgressMaximum { get; set; }

		public int ProgressValue { get; set; }
	}
}
