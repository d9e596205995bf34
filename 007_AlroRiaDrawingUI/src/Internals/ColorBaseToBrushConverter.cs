using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace AlroRia.Drawing.UI.Internals
{
    /// <summary>
    /// values[0] is the colour and values[1] the colour scheme it resolves against; without a
    /// scheme, scheme colours take the default Office scheme.
    /// </summary>
    public class ColorBaseToBrushConverter : IMultiValueConverter
    {
        /// <summary>
        /// A null colour gives no brush.
        /// </summary>
        public static Brush ColorBaseToBrush(ColorBase color, ColorScheme colorScheme)
        {
            return color == null ? null : new SolidColorBrush(color.ToColor(colorScheme));
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return ColorBaseToBrush(values[0] as ColorBase, values.Length > 1 ? values[1] as ColorScheme : null);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
