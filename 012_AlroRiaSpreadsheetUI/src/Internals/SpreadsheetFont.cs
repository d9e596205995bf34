/*
 * Builds the typefaces that cell text is drawn with from a family, style and weight, always at
 * normal stretch.
 */
using System.Windows;
using System.Windows.Media;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// Typefaces of cell text.
	/// </summary>
	internal static class SpreadsheetFont
	{
		public static Typeface CreateTypeface(FontFamily fontFamily, FontStyle style, FontWeight weight)
		{
			return new Typeface(fontFamily, style, weight, FontStretches.Normal);
		}
	}
}
