/*
 * Builds a projector from 3-D camera space to 2-D. It lets CameraConverter turn the bound values
 * into a camera, then pairs that camera with the viewport size read from the same values array.
 */
namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using AlroRia.Chart.UI;
    using AlroRia.Chart.UI.Internals;

    sealed class ProjectorFactory : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The full values array is passed to CameraConverter, which reads its own entries from
            // it; width and height are then taken from slots 8 and 9.
            var cameraConverter = new CameraConverter();
            var camera = (System.Windows.Media.Media3D.Camera)
                cameraConverter.Convert(values, typeof(System.Windows.Media.Media3D.Camera), parameter, culture);

            double width = System.Convert.ToDouble(values[8]);
            double height = System.Convert.ToDouble(values[9]);

            return new Camera3D2DProjector(camera, new Size(width, height));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
