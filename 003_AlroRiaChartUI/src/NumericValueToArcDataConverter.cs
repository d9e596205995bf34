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
    /// clockwise from twelve o'clock, each over its share of the full turn; a pie series'
    /// Explosion (percent of the radius) pulls them out from the centre, on a pie made smaller
    /// to leave them room.
    /// </summary>
    class NumericValueToArcDataConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!StrictConverter.Has(values, 5))
                return null;
            var value = (NumericValue)values[0];
            var layout = (ChartLayout)values[1];
            var series = (Series)values[2];
            double width = System.Convert.ToDouble(values[3], culture), height = System.Convert.ToDouble(values[4], culture);
            var pie = series as PieSeries;
            double explosion = (pie != null ? pie.Explosion ?? 0 : 0) / 100.0;
            double rx = width / 2 / (1 + explosion), ry = height / 2 / (1 + explosion);
            Bounds share = layout.GetBounds(value, series, 0);
            double middle = (share.Low + share.High) * Math.PI;
            var center = new Point(width / 2 + rx * explosion * Math.Sin(middle), height / 2 - ry * explosion * Math.Cos(middle));
            if (share.High - share.Low >= 1)
                return new EllipseGeometry(center, rx, ry);
            Func<double, Point> at = s => new Point(center.X + rx * Math.Sin(s * 2 * Math.PI), center.Y - ry * Math.Cos(s * 2 * Math.PI));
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
