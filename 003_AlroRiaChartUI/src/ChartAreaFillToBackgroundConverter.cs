namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using AlroRia.Drawing;
    using AlroRia.Drawing.UI.Internals;

    /// <summary>
    /// values[0] is the fill properties, values[1] the colour scheme and values[2] the chart style.
    /// An explicit fill wins; without one the chart area takes the background colour, or the text
    /// colour under the dark styles 41 to 48.
    /// </summary>
    class ChartAreaFillToBackgroundConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var fillProperties = StrictConverter.Convert<FillProperties>(values[0]);
            var colorScheme = StrictConverter.Convert<ColorScheme>(values[1]);
            var chartStyle = StrictConverter.Convert<ChartStyle>(values[2]);
            var color = new ThemeColor(chartStyle != null && chartStyle.Index > 40 ? SchemeColorValue.Text1 : SchemeColorValue.Background1);
            return FillPropertiesToBrushConverter.FillPropertiesToBrush(fillProperties, colorScheme,
                ColorBaseToBrushConverter.ColorBaseToBrush(color, colorScheme));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
