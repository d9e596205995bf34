using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace AlroRia.Media
{
	public static class ImageSourceHelper
	{
		/// <summary>
		/// A frozen copy of a clipboard image in a plain 32-bit format, detached from the
		/// clipboard's memory (whose alpha channel is often unset).
		/// </summary>
		public static BitmapSource CleanImageSource(BitmapSource source)
		{
			BitmapSource result = BitmapFrame.Create(new FormatConvertedBitmap(source, PixelFormats.Bgr32, null, 0));
			result.Freeze();
			return result;
		}
	}
}
