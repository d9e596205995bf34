namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using AlroRia.Chart.UI.Internals;

    /// <summary>
    /// The line through the points of a scatter series, in their order: values[0] is the
    /// ScatterSeries, values[1] and values[2] the ValueAxisProjectors from X onto 0 to the width
    /// and from Y onto 0 to the height, values[3] the height. The line is smoothed where the
    /// series says so.
    /// </summary>
    class ScatterSeriesToGeometryConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var series = (ScatterSeries)values[0];
            var x = (ValueAxisProjector)values[1];
            var y = (ValueAxisProjector)values[2];
            double height = System.Convert.ToDouble(values[3], culture);
            var points = new PointCollection(ScatterSeriesObserver.GetScatterValues(series)
                .Select(v => new Point(x.GetValue(v.X), height - y.GetValue(v.Y))));
            return CurveFactory.CreateCurve(points, series.IsSmooth ?? false);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
