// Stand-in for the maker's Talrovel.Common.Graphics.ImageHelper (outside code): loads a picture resource for WPF
// (plain stand-in) and shrinks a picture file into a JPEG (small working replacement, System.Drawing).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Media.Imaging;

namespace Talrovel.Common.Graphics
{
	public static partial class ImageHelper
	{
		public static BitmapImage CreateBitmapImageFromResource(string packUri) => new BitmapImage(new Uri(packUri));

		/// <summary>Writes the picture scaled so that its longer side is maxSize pixels, as JPEG.</summary>
		public static void ResizeImage(string sourceFilename, string targetFilename, int maxSize)
		{
			using (var source = new Bitmap(sourceFilename))
			{
				var scale = (double)maxSize / Math.Max(source.Width, source.Height);
				var width = Math.Max(1, (int)Math.Round(source.Width * scale));
				var height = Math.Max(1, (int)Math.Round(source.Height * scale));
				using (var target = new Bitmap(source, width, height))
				{
					target.Save(targetFilename, ImageFormat.Jpeg);
				}
			}
		}
	}
}
