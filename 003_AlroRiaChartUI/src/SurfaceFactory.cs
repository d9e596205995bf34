namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;
    using AlroRia.Drawing;
    using AlroRia.Drawing.UI.Internals;

    /// <summary>
    /// The floor of a 3-D chart: a thin slab under the unit model (0 to 1 across, 0 to -1 deep).
    /// values[0] is the Surface, whose fill colours it (none when it has no fill), and values[1]
    /// the ColorScheme.
    /// </summary>
    class SurfaceFactory : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var surface = StrictConverter.Convert<Surface>(values[0]);
            var colorScheme = StrictConverter.Convert<ColorScheme>(values[1]);
            var fill = surface != null && surface.ShapeProperties != null ? surface.ShapeProperties.FillProperties : null;
            var brush = FillPropertiesToBrushConverter.FillPropertiesToBrush(fill, colorScheme, Brushes.Transparent);
            var mesh = new BoxGeometryFactory(BarDirection.Column).CreateGeometry(
                Bounds3D.Create(Bounds.Create(0, 1), Bounds.Create(-0.02, 0), Bounds.Create(-1, 0)), Bounds.Create(0, 1), 0);
            var model = new GeometryModel3D(mesh, new DiffuseMaterial(brush));
            model.Freeze();
            return model;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
