/*
 * Text run properties for formula bar text: the given font family at normal style and weight and
 * the given size, black on transparent.
 */
using System.Windows;
using System.Windows.Media;

namespace AlroRia.Spreadsheet.UI.Internals
{
	internal class FormulaBarCellTextRunProperties : CellTextRunPropertiesBase
	{
		public FormulaBarCellTextRunProperties(EditedCell editedCell, FontFamily ff, double fontSize)
		{
			_typeFace = SpreadsheetFont.CreateTypeface(ff, FontStyles.Normal, FontWeights.Normal);
			_foregroundBrush = Brushes.Black;
			_backgroundBrush = Brushes.Transparent;
			_size = fontSize;
		}
	}
}
