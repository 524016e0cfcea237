// Stand-in for the application's WPF library Talrovel.Studio.UI.WPF (outside code): what the drinking-water views (047)
// call: the controller of the property-editor view and the dialog a hidden command builds through the container.
using System.Windows;
using Talrovel.Studio.Engine.Resolver;

namespace Talrovel.Studio.UI.WPF.Services.Docking
{
	/// <summary>Controls the property-editor view.</summary>
	public partial interface IPropertyEditorViewController
	{
	}

	public partial class PropertyEditorViewController : IPropertyEditorViewController
	{
	}
}

namespace Talrovel.Studio.UI.WPF.Commands.Hidden
{
	public partial class ShowDialogCommand<TDialog>
		where TDialog : Window
	{
		/// <summary>The dialog, built through the container.</summary>
		protected TDialog CreateDialog() => ServiceLocator.Resolve<TDialog>();
	}
}

namespace Talrovel.Studio.UI.WPF.Views
{
	public partial class ToolView
	{
		/// <summary>The title of the view's tab.</summary>
		public string Header { get; set; }

		/// <summary>Whether the view may update its content now (set by the docking host).</summary>
		public bool CanShowView { get; set; } = true;
	}
}
