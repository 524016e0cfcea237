// Stand-in for the maker's Talrovel.Common.Graphics: the bitmap of an image resource of an assembly (the panels of
// the hydraulic toolbar, 040); no picture is made here.
using System.Reflection;
using System.Windows.Media.Imaging;

namespace Talrovel.Common.Graphics
{
	public static partial class ImageHelper
	{
		public static BitmapImage CreateBitmapImageFromResource(Assembly assembly, string resourcePath) => null;
	}
}
