namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using AlroRia.Drawing;
    using AlroRia.Drawing.UI.Internals;

    /// <summary>
    /// The fill of a series or data point: values[0] is the element (an IShape), values[1] the
    /// chart style, values[2] its index (0 if missing) and values[3] the colour scheme. The
    /// element's own fill wins; without one the style gives the colour for the index.
    /// </summary>
    class ThemedElementToFillConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var element = StrictConverter.Convert<IShape>(values[0]);
            var style = StrictConverter.Convert<ChartStyle>(values[1]) ?? new ChartStyle(2);
            int index = StrictConverter.Convert<int>(values[2], 0);
            var colorScheme = StrictConverter.Convert<ColorScheme>(values[3]);
            var fill = element != null && element.ShapeProperties != null ? element.ShapeProperties.FillProperties : null;
            return FillPropertiesToBrushConverter.FillPropertiesToBrush(fill, colorScheme, PatternConverter.GetBrush(style, index, colorScheme));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
