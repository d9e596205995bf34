using System;
using System.Globalization;
using System.Windows.Data;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// The text the formula bar shows for the active cell, the one its editing starts with: the
	/// formula, or for a constant the text of its value; null for no cell.
	/// </summary>
	internal class CellEditTextConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var cell = value as Cell;
			return cell == null ? null : GridEditing.GetActiveText(cell.Worksheet);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
