// Stand-in for WPF's PresentationFramework under Mono: the base classes that stand-in libraries and view models derive
// their WPF types from, empty, so that the other types of those assemblies load (the program's type scans, e.g. the
// persistence maps of 037, read every type of an assembly). Nothing of WPF works through them.
namespace System.Windows
{
	public partial class FrameworkElement
	{
	}

	public partial class DataTemplate
	{
	}

	public partial class Window : Controls.ContentControl
	{
	}
}

namespace System.Windows.Controls
{
	public partial class Control : FrameworkElement
	{
	}

	public partial class ContentControl : Control
	{
	}

	public partial class UserControl : ContentControl
	{
	}

	public partial class ComboBox : Control
	{
	}

	public partial class DataTemplateSelector
	{
	}
}
