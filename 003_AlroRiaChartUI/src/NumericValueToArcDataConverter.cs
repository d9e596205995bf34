namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// The slice of a pie: values[0] is the NumericValue, values[1] the pie's ChartLayout,
    /// values[2] the series, values[3] and values[4] the width and height of the pie. Slices run
    /// clockwise from twelve o'clock, each over its share of the full turn.
    /// </summary>
    class NumericValueToArcDataConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var value = (NumericValue)values[0];
            var layout = (ChartLayout)values[1];
            var series = (Series)values[2];
            double rx = System.Convert.ToDouble(values[3], culture) / 2, ry = System.Convert.ToDouble(values[4], culture) / 2;
            var center = new Point(rx, ry);
            Bounds share = layout.GetBounds(value, series, 0);
            if (share.High - share.Low >= 1)
                return new EllipseGeometry(center, rx, ry);
            Func<double, Point> at = s => new Point(rx + rx * Math.Sin(s * 2 * Math.PI), ry - ry * Math.Cos(s * 2 * Math.PI));
            var figure = new PathFigure(center, new PathSegment[]
            {
                new LineSegment(at(share.Low), true),
                new ArcSegment(at(share.High), new Size(rx, ry), 0, share.High - share.Low > 0.5, SweepDirection.Clockwise, true),
            }, true);
            return new PathGeometry(new[] { figure });
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
