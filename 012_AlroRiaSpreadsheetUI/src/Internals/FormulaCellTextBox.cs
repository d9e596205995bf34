/*
 * A cell text box that repaints itself whenever it gains or loses focus. It builds its displayed
 * text through an InFormulaTextSource instead of the default text source.
 */
using System.Windows;
using AlroRia.Drawing;
using System.Windows.Media;
using AlroRia.UI;

namespace AlroRia.Spreadsheet.UI.Internals
{
	class FormulaCellTextBox : CellTextBox
	{
		public FormulaCellTextBox()
		{
		}

		protected override void OnGotFocus(RoutedEventArgs routedEventArgs)
		{
			InvalidateVisual();
		}

		protected override void OnLostFocus(RoutedEventArgs e)
		{
			InvalidateVisual();
		}

		/// <summary>
		/// Each call builds a new InFormulaTextSource from the edited cell, color scheme and font
		/// arguments passed in.
		/// </summary>
		protected override CellTextSource CreateTextSource(EditedCell newValue, ColorScheme colorScheme, FontFamily fontFamily, double fontSize)
		{
			return new InFormulaTextSource(newValue, colorScheme, fontFamily, fontSize);
		}
	}
}
