/*
 * Text box for grid cells that edits through a FormulaTextSource, which gives formula runs,
 * hot-reference tracking and reference lock toggling.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;
using AlroRia.Spreadsheet.UI.Internals;
using System.Windows.Media.TextFormatting;
using AlroRia.Spreadsheet;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.UI.Internals
{
    class GridCellTextBox : CellTextBox
    {
        public GridCellTextBox()
            : base()
        {
        }

        protected override CellTextSource CreateTextSource(EditedCell newValue, ColorScheme colorScheme, FontFamily fontFamily, double fontSize)
        {
            return new FormulaTextSource(newValue, colorScheme);
        }
    }
}
