using System;
using System.Globalization;
using System.Windows.Data;

namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// True when the two bound values are the same object: a comment's cell and the hovered cell.
	/// </summary>
	internal class SameObjectConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			return values.Length == 2 && values[0] != null && ReferenceEquals(values[0], values[1]);
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
