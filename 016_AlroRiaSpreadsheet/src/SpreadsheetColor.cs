using System.Windows.Media;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A colour of cell formatting: an RGB value, an entry of the workbook palette, a colour of
	/// the theme, or the automatic colour. Colours of the same kind and value are equal.
	/// </summary>
	public abstract class SpreadsheetColor
	{
		/// <summary>
		/// The colour as shown with the given theme colours (the Office ones when null).
		/// </summary>
		public abstract Color GetColor(ColorScheme scheme);
	}
}
