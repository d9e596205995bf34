using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace AlroRia.Drawing.UI
{
    /// <summary>
    /// Shows an enum value by its name split into words: TextCapsType.Small gives "Small",
    /// PresetLineDashValue.LargeDash gives "Large Dash". Null gives null. One way only.
    /// </summary>
    internal class EnumToNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;
            return Regex.Replace(value.ToString(), "(?<=[a-z0-9])(?=[A-Z])", " ");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
