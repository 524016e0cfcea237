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

namespace Talrovel.Common.UiServices.Progress
{
	/// <summary>Shows the progress of long work; the print service is handed one.</summary>
	public partial interface IProgressVisualizer
	{
	}

	public partial interface IProgressIndicator : IProgressVisualizer
	{
	}
}

// Namespace anchors: the parts-list report (016) imports these namespaces.
namespace Talrovel.Common.Text { internal static class PartslistNamespaceAnchor { } }

namespace Talrovel.Common.DomainTypes { internal static class PartslistNamespaceAnchor { } }

namespace Talrovel.Common.UiServices.StandardDialogs
{
	using System.Collections.Generic;

	/// <summary>Lets the user pick one of the given items.</summary>
	public partial interface ISelectionDialog
	{
		T SelectSingle<T>(IEnumerable<T> items, string text) where T : class;
	}
}

namespace Talrovel.Common.Data
{
	/// <summary>Supplies default values (handed to the waste-water parts-list generator).</summary>
	public partial interface IDefaultValueProvider
	{
	}
}
