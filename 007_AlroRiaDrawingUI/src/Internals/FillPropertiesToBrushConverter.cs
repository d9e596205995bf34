using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace AlroRia.Drawing.UI.Internals
{
    /// <summary>
    /// values[0] is the fill and values[1] the colour scheme; the parameter is the brush shown
    /// when there is no fill.
    /// </summary>
    public class FillPropertiesToBrushConverter : IMultiValueConverter
    {
        /// <summary>
        /// No fill properties give defaultBrush. A no-fill or group fill gives null.
        /// </summary>
        public static Brush FillPropertiesToBrush(FillProperties fillProperties, ColorScheme colorScheme, Brush defaultBrush)
        {
            return fillProperties == null ? defaultBrush : fillProperties.ToBrush(colorScheme);
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return FillPropertiesToBrush(values[0] as FillProperties, values.Length > 1 ? values[1] as ColorScheme : null, parameter as Brush);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
