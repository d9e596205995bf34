namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// The outline of an area series across a plot area, for a Polygon: values[0] is the
    /// AreaSeries, values[1] the ChartLayout, values[2] the AxisInfo of the value axis, values[3]
    /// and values[4] the width and height. The outline runs along the
    /// tops of the values from the first category (at the left edge) to the last (at the right),
    /// then back along their bottoms.
    /// </summary>
    class AreaSeriesToPointsConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!StrictConverter.Has(values, 5))
                return null;
            var series = (AreaSeries)values[0];
            var layout = (ChartLayout)values[1];
            var info = (AxisInfo)values[2];
            double width = System.Convert.ToDouble(values[3], culture), height = System.Convert.ToDouble(values[4], culture);
            var scaler = new ValueAxisProjector(info, 0, height);
            var ordered = series.GetValues().OrderBy(v => v.Index).ToList();
            Func<NumericValue, double> x = v => layout.Count > 1 ? v.Index * width / (layout.Count - 1) : width / 2;
            var tops = ordered.Select(v => new Point(x(v), height - scaler.GetValue(layout.GetBounds(v, series, 0).High)));
            var bottoms = ordered.AsEnumerable().Reverse().Select(v => new Point(x(v), height - scaler.GetValue(layout.GetBounds(v, series, 0).Low)));
            return new PointCollection(tops.Concat(bottoms));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
