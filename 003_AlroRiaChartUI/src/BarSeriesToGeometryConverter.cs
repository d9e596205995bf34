namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// The bars of a bar series across a plot area: values[0] is the BarSeries, values[1] the
    /// ChartLayout, values[2] the AxisInfo of the value axis, values[3] and values[4] the width
    /// and height and values[5] the BarDirection. Columns rise from the floor (0, kept within the
    /// axis) in their category's slot, categories from the left; bars reach right from it,
    /// categories from the top. Each bar takes the middle 80% of its slot, or its series' share
    /// of that where the layout clusters series.
    /// </summary>
    class BarSeriesToGeometryConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!StrictConverter.Has(values, 5))
                return null;
            var series = (BarSeries)values[0];
            var layout = (ChartLayout)values[1];
            var info = (AxisInfo)values[2];
            double width = System.Convert.ToDouble(values[3], culture), height = System.Convert.ToDouble(values[4], culture);
            bool bar = StrictConverter.Convert(values[5], BarDirection.Column) == BarDirection.Bar;
            var scaler = new ValueAxisProjector(info, bar ? 0 : height, bar ? width : 0);
            double length = bar ? height : width;
            double floor = Math.Max(info.Minimum, Math.Min(0, info.Maximum));
            var group = new GeometryGroup();
            foreach (var value in series.GetValues())
            {
                Bounds c = layout.GetXBounds(Bounds.Create((value.Index + 0.1) * length / layout.Count, (value.Index + 0.9) * length / layout.Count), series.Index, layout.SeriesCount);
                Bounds v = layout.GetBounds(value, series, floor);
                double low = scaler.GetValue(v.Low), high = scaler.GetValue(v.High);
                group.Children.Add(new RectangleGeometry(bar ? new Rect(new Point(low, c.Low), new Point(high, c.High)) : new Rect(new Point(c.Low, low), new Point(c.High, high))));
            }
            return group;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
