namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media.Media3D;

    /// <summary>
    /// Where a model point appears across the viewport: values[0] is the Camera3D2DProjector,
    /// values[1] to values[3] the point's X, Y and Z.
    /// </summary>
    class CameraXYZToXConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return Project(values, culture).X;
        }

        internal static System.Windows.Point Project(object[] values, CultureInfo culture)
        {
            var projector = (Camera3D2DProjector)values[0];
            return projector.Project(new Point3D(System.Convert.ToDouble(values[1], culture),
                System.Convert.ToDouble(values[2], culture), System.Convert.ToDouble(values[3], culture)));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
