// Stand-in for the application's WPF layer Talrovel.Studio.UI.WPF: what the hydraulic view models and views (040,
// 041) call: the tool view base (a docked panel), the tool-view manager, the command help view model.
using System;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Talrovel.Studio.UI.WPF.Views
{
	public enum ViewDockingLocation
	{
		Docked,
		Center,
		Left,
		Right,
		RightTop,
		RightBottom,
		Top,
		TopRight,
		SideBar,
		Bottom,
		CurrentPerspectiveCenter,
		Tab
	}

	/// <summary>In which perspectives a tool view shows (attribute on the view class).</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public partial class ToolViewBehaviorAttribute : Attribute
	{
		public string PerspectiveId { get; set; }
		public bool AutoShow { get; set; }
		public bool IsForbidden { get; set; }
		public bool IsActiveByDefault { get; set; }
	}

	/// <summary>A docked panel of the application window; its data context is the view model of the type set.</summary>
	public partial class ToolView : UserControl
	{
		private Type _viewModelType;

		public ToolView() : this(ViewDockingLocation.Docked)
		{
		}

		public ToolView(ViewDockingLocation viewDockingLocation, bool isPinned = true)
		{
			ViewDockingLocation = viewDockingLocation;
			IsPinned = isPinned;
		}

		public ViewDockingLocation ViewDockingLocation { get; }

		public bool IsPinned { get; set; }

		private bool _isViewVisible;

		public bool IsViewVisible
		{
			get => _isViewVisible;
			set
			{
				if (_isViewVisible == value) return;
				_isViewVisible = value;
				OnIsViewVisibleChanged();
			}
		}

		protected virtual void OnIsViewVisibleChanged()
		{
		}

		public bool IsShown => IsViewVisible;

		public virtual void Show()
		{
			IsViewVisible = true;
		}

		public virtual void Hide()
		{
			IsViewVisible = false;
		}

		/// <summary>The view model is resolved (through the container in use) when the data context is updated.</summary>
		protected void SetViewModelType(Type viewModelType)
		{
			_viewModelType = viewModelType;
		}

		public virtual void UpdateDataContext(bool force = false, bool activate = true)
		{
			if (_viewModelType != null)
			{
				DataContext = Talrovel.Studio.Engine.Resolver.ServiceLocator.Resolve(_viewModelType);
			}
		}

		/// <summary>Brings the view to the front.</summary>
		public virtual void Activate()
		{
			IsViewVisible = true;
		}

		public virtual void Close()
		{
			IsViewVisible = false;
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}

		/// <summary>Called when the docking layout is loaded.</summary>
		public virtual void LayoutLoaded()
		{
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

namespace Talrovel.Studio.UI.WPF.Services.Docking
{
	using System.Collections.Generic;
	using System.Linq;

	public partial interface IDockingManager
	{
		/// <summary>The tool views of the type that are docked.</summary>
		IEnumerable<T> GetViews<T>();
	}

	public partial class DockingManager
	{
		public List<object> Views { get; } = new List<object>();

		public IEnumerable<T> GetViews<T>() => Views.OfType<T>();
	}
}
