namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using AlroRia.Drawing;
    using AlroRia.Drawing.UI.Internals;

    /// <summary>
    /// values[0] is the fill properties, values[1] the colour used without them and values[2] the
    /// colour scheme both resolve against.
    /// </summary>
    class FillColorBaseSchemeToBrushConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var fill = StrictConverter.Convert<FillProperties>(values[0]);
            var color = StrictConverter.Convert<ColorBase>(values[1]);
            var colorScheme = StrictConverter.Convert<ColorScheme>(values[2]);
            return FillPropertiesToBrushConverter.FillPropertiesToBrush(fill, colorScheme,
                ColorBaseToBrushConverter.ColorBaseToBrush(color, colorScheme));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
