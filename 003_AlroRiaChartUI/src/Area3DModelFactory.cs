namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;

    /// <summary>
    /// The solid of one area series in the unit model of a 3-D chart: values[0] is the
    /// AreaSeries, values[1] the ChartLayout, values[2] the ValueAxisProjector from values onto 0
    /// to 1 and values[3] the fill Brush. The first category stands at 0, the last at 1.
    /// </summary>
    class Area3DModelFactory : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!StrictConverter.Has(values, 4))
                return null;
            var series = (AreaSeries)values[0];
            var layout = (ChartLayout)values[1];
            var scaler = (ValueAxisProjector)values[2];
            Bounds z = layout.GetZBounds(series.Index);
            var points = series.GetValues().OrderBy(v => v.Index).Select(v =>
            {
                Bounds b = layout.GetBounds(v, series, 0);
                return new { X = layout.Count > 1 ? (double)v.Index / (layout.Count - 1) : 0.5, Low = scaler.GetValue(b.Low), High = scaler.GetValue(b.High) };
            }).ToList();
            var mesh = new MeshGeometry3D();
            for (int i = 1; i < points.Count; i++)
            {
                var a = points[i - 1];
                var b = points[i];
                foreach (bool back in new[] { false, true })
                {
                    double d = back ? z.Low : z.High;
                    Tessellator.Tessellate(mesh, back, new Point3D(a.X, a.Low, d), new Point3D(b.X, b.Low, d), new Point3D(b.X, b.High, d), new Point3D(a.X, a.High, d));
                }
                Tessellator.Tessellate(mesh, false, new Point3D(a.X, a.High, z.High), new Point3D(b.X, b.High, z.High), new Point3D(b.X, b.High, z.Low), new Point3D(a.X, a.High, z.Low));
            }
            // End caps: the first faces left, the last right.
            for (int i = 0; i < points.Count; i += Math.Max(points.Count - 1, 1))
            {
                var p = points[i];
                Tessellator.Tessellate(mesh, i > 0, new Point3D(p.X, p.Low, z.Low), new Point3D(p.X, p.Low, z.High), new Point3D(p.X, p.High, z.High), new Point3D(p.X, p.High, z.Low));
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
