namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// The line of a line series across a plot area: values[0] is the LineSeries, values[1] the
    /// ChartLayout, values[2] the AxisInfo of the value axis, values[3] and values[4] the width
    /// and height. Points stand at the middle of their categories; the line is smoothed where the
    /// series says so.
    /// </summary>
    class LineSeriesToGeometryConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!StrictConverter.Has(values, 5))
                return null;
            var series = (LineSeries)values[0];
            var layout = (ChartLayout)values[1];
            var info = (AxisInfo)values[2];
            double width = System.Convert.ToDouble(values[3], culture), height = System.Convert.ToDouble(values[4], culture);
            var scaler = new ValueAxisProjector(info, 0, height);
            var points = new PointCollection(series.GetValues().OrderBy(v => v.Index).Select(v =>
                new Point((v.Index + 0.5) * width / layout.Count, height - scaler.GetValue(layout.GetValue(v, series, 0)))));
            return CurveFactory.CreateCurve(points, series.IsSmooth ?? false);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
