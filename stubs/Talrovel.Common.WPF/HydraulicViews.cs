// Stand-in for the maker's WPF helper library Talrovel.Common.WPF: what the hydraulic view models and views (040,
// 041) call: the UI services' wait cursor, the message-list view model, visual-tree search, annotations.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Talrovel.Common.WPF.Services
{
	public partial interface IUiServices
	{
		/// <summary>Shows the wait cursor until the block is disposed.</summary>
		IDisposable CreateWaitCursor();
	}
}

namespace Talrovel.Common.WPF
{
	public static partial class VisualTreeExtensions
	{
		public static IEnumerable<T> GetVisualChildrenOfType<T>(this DependencyObject parent, bool recursive) where T : DependencyObject
		{
			for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
			{
				var child = VisualTreeHelper.GetChild(parent, i);
				if (child is T t) yield return t;
				if (recursive)
				{
					foreach (var grandChild in child.GetVisualChildrenOfType<T>(true)) yield return grandChild;
				}
			}
		}
	}
}

namespace Talrovel.Common.WPF.Controls.Messages.ViewModels
{
	/// <summary>View model of the message list control.</summary>
	public partial class MessagesControlViewModel
	{
	}
}

namespace Talrovel.Common.WPF.Annotations
{
	[AttributeUsage(AttributeTargets.Method)]
	public sealed partial class NotifyPropertyChangedInvocatorAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed partial class CanBeNullAttribute : Attribute
	{
	}
}

namespace Talrovel.Common.WPF.Settings { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Talrovel.Common.WPF.Forms { internal static class HydraulicViewsNamespaceAnchor { } }

namespace Talrovel.Common.WPF.Controls.Messages.Views
{
	using Talrovel.Common.UiServices.Messages;
	using Talrovel.Common.WPF.Controls.Messages.ViewModels;

	/// <summary>The message list control (a plain control here).</summary>
	public partial class MessagesControl : System.Windows.Controls.UserControl
	{
		public MessagesControlViewModel ViewModel { get; } = new MessagesControlViewModel();

		public IQuickFixRepository QuickFixRepository { get; set; }

		public IMessageGroupProvider MessageGroupProvider { get; set; }

		public event EventHandler ShowMessagesView;

		public event EventHandler ActivateMessagesView;

		protected void OnShowMessagesView() => ShowMessagesView?.Invoke(this, EventArgs.Empty);

		protected void OnActivateMessagesView() => ActivateMessagesView?.Invoke(this, EventArgs.Empty);
	}
}
