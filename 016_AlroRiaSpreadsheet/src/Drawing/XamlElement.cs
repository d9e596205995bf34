using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.Drawing
{
	/// <summary>
	/// Anchor content shown as a WPF element: a picture, or an element of its own.
	/// </summary>
	public class XamlElement
	{
		public Picture Picture { get; private set; }

		/// <summary>
		/// The element shown; null for a picture, which is shown as itself.
		/// </summary>
		public object Element { get; private set; }

		public AlroRia.Graphics.AnchorFrameType FrameType { get; set; } = AlroRia.Graphics.AnchorFrameType.TwoCell;

		public static XamlElement FromPicture(Picture picture, object element)
		{
			return new XamlElement { Picture = picture, Element = element };
		}
	}
}
