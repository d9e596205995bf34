using System;
using System.Globalization;
using System.Windows.Data;

namespace AlroRia.UI.Internals
{
    /// <summary>
    /// Formats values[0] with the composite format in values[1], e.g. 0.25 with "{0:0%}" gives
    /// "25%". One way only. The current culture is used, as NumericUpDown parses typed text with
    /// it, so that the shown text reads back to the same value.
    /// </summary>
    internal class FormattingConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var format = values.Length > 1 ? values[1] as string : null;
            if (format == null)
                return values[0] == null ? null : values[0].ToString();
            return string.Format(CultureInfo.CurrentCulture, format, values[0]);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
