// Stand-in for the maker's Talrovel.Common.Graphics (as the simulation plug-in (039) calls it): an image resource of
// the assembly of the given object.
using System.Windows.Media.Imaging;

namespace Talrovel.Common.Graphics
{
	public static partial class ImageHelper
	{
		public static BitmapImage CreateBitmapImageFromResource(object owner, string resourcePath)
			=> CreateBitmapImageFromResource("pack://application:,,,/" + owner.GetType().Assembly.GetName().Name + ";component/" + resourcePath);
	}
}
