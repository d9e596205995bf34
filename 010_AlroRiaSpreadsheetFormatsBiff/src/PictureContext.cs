using AlroRia.Drawing;
using AlroRia.Spreadsheet.Drawing;

namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// Finds the picture that the content of an anchor shows: a picture itself or a XAML element
	/// made from one; null for other content.
	/// </summary>
	internal class PictureContext
	{
		public Picture GetPicture(object content)
		{
			var picture = content as Picture;
			if (picture != null)
				return picture;
			var element = content as XamlElement;
			return element != null ? element.Picture : null;
		}
	}
}
