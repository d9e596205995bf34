namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;

    /// <summary>
    /// The ribbon of one line series in the unit model of a 3-D chart, seen from above and below:
    /// values[0] is the LineSeries, values[1] the ChartLayout, values[2] the ValueAxisProjector
    /// from values onto 0 to 1 and values[3] the Brush. Points stand at the middle of their
    /// categories.
    /// </summary>
    class Line3DModelFactory : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!StrictConverter.Has(values, 4))
                return null;
            var series = (LineSeries)values[0];
            var layout = (ChartLayout)values[1];
            var scaler = (ValueAxisProjector)values[2];
            Bounds z = layout.GetZBounds(series.Index);
            var points = series.GetValues().OrderBy(v => v.Index)
                .Select(v => new Point((v.Index + 0.5) / layout.Count, scaler.GetValue(layout.GetValue(v, series, 0)))).ToList();
            var mesh = new MeshGeometry3D();
            for (int i = 1; i < points.Count; i++)
            {
                Point a = points[i - 1], b = points[i];
                foreach (bool below in new[] { false, true })
                    Tessellator.Tessellate(mesh, below, new Point3D(a.X, a.Y, z.High), new Point3D(b.X, b.Y, z.High), new Point3D(b.X, b.Y, z.Low), new Point3D(a.X, a.Y, z.Low));
            }
            mesh.Freeze();
            var model = new GeometryModel3D(mesh, new DiffuseMaterial((Brush)values[3]));
            model.Freeze();
            return model;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
