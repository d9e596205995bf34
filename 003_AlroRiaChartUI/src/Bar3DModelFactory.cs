namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;

    /// <summary>
    /// The bars of one series in the unit model of a 3-D chart (categories 0 to 1, values 0 to 1,
    /// depth 0 to -1): values[0] is the BarSeries, values[1] the ChartLayout, values[2] the
    /// ValueAxisProjector from values onto 0 to 1, values[3] the fill Brush, values[4] the
    /// BarDirection and values[5] the chart's ChartShape? (the series' own shape wins; a box
    /// without either).
    /// </summary>
    class Bar3DModelFactory : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!StrictConverter.Has(values, 4))
                return null;
            var series = (BarSeries)values[0];
            var layout = (ChartLayout)values[1];
            var scaler = (ValueAxisProjector)values[2];
            var material = new DiffuseMaterial((Brush)values[3]);
            var direction = StrictConverter.Convert(values[4], BarDirection.Column);
            var shape = series.Shape ?? (values.Length > 5 ? StrictConverter.Convert<ChartShape?>(values[5], null) : null) ?? ChartShape.Box;
            var factory = MeshGeometryFactory.Create(shape, direction);
            double floor = scaler.GetValue(0);
            Bounds z = layout.GetZBounds(series.Index);
            var group = new Model3DGroup();
            foreach (var value in series.GetValues())
            {
                Bounds v = layout.GetBounds(value, series, 0);
                v = Bounds.Create(scaler.GetValue(v.Low), scaler.GetValue(v.High));
                Bounds x = layout.GetXBounds(Bounds.Create((value.Index + 0.1) / layout.Count, (value.Index + 0.9) / layout.Count), series.Index, layout.SeriesCount);
                var bounds = direction == BarDirection.Bar ? Bounds3D.Create(v, x, z) : Bounds3D.Create(x, v, z);
                group.Children.Add(new GeometryModel3D(factory.CreateGeometry(bounds, Bounds.Create(0, 1), floor), material));
            }
            group.Freeze();
            return group;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
