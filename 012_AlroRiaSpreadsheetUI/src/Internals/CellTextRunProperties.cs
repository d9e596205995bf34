using System.Windows;
using System.Windows.Media;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// Run properties of the text of an edited cell, from the font of the cell: its family, size
	/// (points), weight, style and colour, or the system's message font where the cell sets none.
	/// </summary>
	internal class CellTextRunProperties : CellTextRunPropertiesBase
	{
		public CellTextRunProperties(EditedCell editedCell, ColorScheme colorScheme)
		{
			var record = editedCell.Cell.FormattingRecord;
			var font = record == null ? null : record.Font;
			FontFamily family = font != null && font.FontFamily != null ? font.FontFamily : SystemFonts.MessageFontFamily;
			_typeFace = font == null
				? SpreadsheetFont.CreateTypeface(family, FontStyles.Normal, FontWeights.Normal)
				: SpreadsheetFont.CreateTypeface(family, font.FontStyle, font.FontWeight);
			_size = font != null && font.Size > 0 ? font.Size * 96 / 72 : SystemFonts.MessageFontSize;
			_foregroundBrush = font != null && font.Foreground != null ? new SolidColorBrush(font.Foreground.GetColor(colorScheme)) : Brushes.Black;
			_backgroundBrush = Brushes.Transparent;
		}
	}
}
