// Stand-in for the maker's Talrovel.Common.Graphics.ImageHelper (outside code): the picture of a wizard page, the
// resource Images/<page class>.png of the page's assembly.
using System.Windows.Media.Imaging;

namespace Talrovel.Common.Graphics
{
	public static partial class ImageHelper
	{
		public static BitmapImage CreateBitmapImageFromResource(object owner)
			=> CreateBitmapImageFromResource(owner.GetType().Assembly, "Images/" + owner.GetType().Name + ".png");
	}
}
