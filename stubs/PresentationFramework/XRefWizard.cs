// Stand-in for WPF's PresentationFramework under Mono: the window resize mode the XRef wizard (053) passes.
namespace System.Windows
{
	public enum ResizeMode
	{
		NoResize = 0,
		CanMinimize = 1,
		CanResize = 2,
		CanResizeWithGrip = 3
	}
}
