using System.Windows.Media;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// The text source of the formula bar: the edited formula in plain black text of the font of
	/// the bar, with its references coloured.
	/// </summary>
	internal class InFormulaTextSource : FormulaTextSource
	{
		public InFormulaTextSource(EditedCell cell, ColorScheme colorScheme, FontFamily fontFamily, double fontSize)
			: base(cell, colorScheme, new FormulaBarCellTextRunProperties(cell, fontFamily, fontSize))
		{
		}
	}
}
