// Stand-in for WPF's PresentationFramework under Mono: the application object whose dispatcher the report commands
// (046) take in their constructors; it hands out the dispatcher of the thread that first asks (Mono's WindowsBase).
namespace System.Windows
{
	public partial class Application
	{
		private static Application _current;

		public static Application Current => _current ?? (_current = new Application());

		public global::System.Windows.Threading.Dispatcher Dispatcher { get; } = global::System.Windows.Threading.Dispatcher.CurrentDispatcher;
	}
}
