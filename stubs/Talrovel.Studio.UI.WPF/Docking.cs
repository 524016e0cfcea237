// Stand-in for the application's WPF shell Talrovel.Studio.UI.WPF (docking): the docking manager knows the view of
// the active document (none in the console host).
namespace Talrovel.Studio.UI.WPF.Services.Docking
{
	public partial interface IDockingManager
	{
		object ActiveDocumentView { get; }
	}

	public partial class DockingManager : IDockingManager
	{
		public object ActiveDocumentView { get; set; }
	}
}
