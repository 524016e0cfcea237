// Stand-in for WPF's PresentationCore under Mono, which has none: the types that the project's non-UI classes
// name in their signatures, so that those classes load. Nothing of WPF works through it.
namespace System.Windows.Media
{
	public abstract partial class ImageSource
	{
	}
}

namespace System.Windows.Media.Imaging
{
	public partial class BitmapSource : ImageSource
	{
	}

	public partial class BitmapImage : BitmapSource
	{
		public BitmapImage(Uri uriSource)
		{
			throw new NotSupportedException("WPF is not available under Mono.");
		}
	}
}
