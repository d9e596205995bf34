using System;
using System.Globalization;
using System.Windows.Data;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.UI
{
    /// <summary>
    /// The values are a colour, then the workbook's colour scheme; no brush for no colour.
    /// </summary>
    internal class SpreadsheetColorToBrushConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return ColorBrushManager.GetBrush(values[0] as SpreadsheetColor, values[1] as ColorScheme);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
