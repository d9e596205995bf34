/*
 * Chooses the plot-area background brush. Explicit fill properties take precedence over everything
 * else. Without them, the chart style's plot-area color is resolved against the color scheme. If
 * neither fill properties nor a scheme are set, the result is pink.
 */
namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;
    using AlroRia.Drawing;
    using AlroRia.Drawing.UI.Internals;

    class PlotAreaFillToBackgroundConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var fillProperties = StrictConverter.Convert<FillProperties>(values[0]);
            var colorScheme = StrictConverter.Convert<ColorScheme>(values[1]);
            var chartStyle = StrictConverter.Convert<ChartStyle>(values[2]);

            // A missing style defaults to ChartStyle(2), so the fallback path below always has a
            // PlotAreaColor to read.
            if (chartStyle == null)
                chartStyle = new ChartStyle(2);

            return Convert(fillProperties, colorScheme, chartStyle);
        }

        static Brush Convert(FillProperties props, ColorScheme colorScheme, ChartStyle chartStyle)
        {
            if (props == null)
            {
                // This branch is taken only when there are no fill properties and no scheme; in
                // that case the scheme-based color cannot be resolved.
                if (colorScheme == null)
                    return Brushes.Pink;

                var plotAreaColorBase = chartStyle.PlotAreaColor;
                return ColorBaseToBrushConverter.ColorBaseToBrush(plotAreaColorBase, colorScheme);
            }

            // Fill properties are converted with null as the third argument, whether or not a
            // scheme is present.
            return FillPropertiesToBrushConverter.FillPropertiesToBrush(props, colorScheme, null);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
