// Stand-in for the application's WPF layer Talrovel.Studio.UI.WPF: what the hydraulic view models and views (040,
// 041) call: the tool view base (a docked panel), the tool-view manager, the command help view model.
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Talrovel.Studio.UI.WPF.Views
{
	/// <summary>A docked panel of the application window.</summary>
	public partial class ToolView : UserControl
	{
		public bool IsShown { get; private set; }

		public virtual void Show()
		{
			IsShown = true;
		}

		public virtual void Hide()
		{
			IsShown = false;
		}
	}

	/// <summary>Finds the tool views of the application.</summary>
	public partial class ToolViewManager
	{
		private readonly Dictionary<Type, ToolView> _views = new Dictionary<Type, ToolView>();

		public T GetView<T>() where T : ToolView, new()
		{
			if (!_views.TryGetValue(typeof(T), out var view))
			{
				view = new T();
				_views[typeof(T)] = view;
			}
			return (T)view;
		}
	}
}

namespace Talrovel.Studio.UI.WPF.ViewModels
{
	/// <summary>The command help of the toolbar.</summary>
	public partial class CommandHelpViewModel
	{
	}
}

namespace Talrovel.Studio.UI.WPF { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Talrovel.Studio.UI.WPF.Forms { internal static class HydraulicViewsNamespaceAnchor { } }
namespace Talrovel.Studio.UI.WPF.Property { internal static class HydraulicViewsNamespaceAnchor { } }
