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
    /// ScatterSeries, values[1] and values[2] the AxisInfos of the X and Y axes, values[3] and
    /// values[4] the width and height. The line is smoothed where the series says so.
    /// </summary>
    class ScatterSeriesToGeometryConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!StrictConverter.Has(values, 5))
                return null;
            var series = (ScatterSeries)values[0];
            var xInfo = (AxisInfo)values[1];
            var yInfo = (AxisInfo)values[2];
            double width = System.Convert.ToDouble(values[3], culture), height = System.Convert.ToDouble(values[4], culture);
            var x = new ValueAxisProjector(xInfo, 0, width);
            var y = new ValueAxisProjector(yInfo, 0, height);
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
