namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media.Media3D;

    /// <summary>
    /// The camera of a 3-D chart, from its View3D: values[0] RotationX (the tilt, 15 when unset),
    /// values[1] RotationY (the turn, 20), values[2] Perspective (the field of view in half
    /// degrees, 30), values[3] RightAngleAxes (no perspective when true), values[4] HeightPercent
    /// and values[5] DepthPercent (100); values[8] and values[9] are the viewport's width and
    /// height. The model is the box 1 wide, HeightPercent/100 high and DepthPercent/100 deep,
    /// from the origin back along -Z; the camera looks at its centre from far enough to see all
    /// of it.
    /// </summary>
    sealed class CameraConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values[8] == DependencyProperty.UnsetValue || values[9] == DependencyProperty.UnsetValue)
                return null;
            double tilt = StrictConverter.Convert<int?>(values[0], null) ?? 15;
            double turn = StrictConverter.Convert<int?>(values[1], null) ?? 20;
            double perspective = StrictConverter.Convert<int?>(values[2], null) ?? 30;
            bool rightAngles = StrictConverter.Convert<bool?>(values[3], null) ?? false;
            double height = getPercent(values[4]), depth = getPercent(values[5]);
            double width = System.Convert.ToDouble(values[8], culture), viewHeight = System.Convert.ToDouble(values[9], culture);
            // The field of view fits the narrower side of the viewport; WPF's is the horizontal one.
            double aspect = viewHeight > 0 ? Math.Max(1, width / viewHeight) : 1;

            var center = new Point3D(0.5, height / 2, -depth / 2);
            double radius = Math.Sqrt(1 + height * height + depth * depth) / 2;
            double t = tilt * Math.PI / 180, r = turn * Math.PI / 180;
            var toCamera = new Vector3D(-Math.Sin(r) * Math.Cos(t), Math.Sin(t), Math.Cos(r) * Math.Cos(t));

            if (rightAngles || perspective <= 0)
                return new OrthographicCamera(center + toCamera * radius * 4, -toCamera, new Vector3D(0, 1, 0), 2 * radius * aspect);
            double fov = perspective / 2 * Math.PI / 180;
            double distance = radius / Math.Sin(fov / 2);
            double horizontal = 2 * Math.Atan(Math.Tan(fov / 2) * aspect) * 180 / Math.PI;
            return new PerspectiveCamera(center + toCamera * distance, -toCamera, new Vector3D(0, 1, 0), horizontal);
        }

        /// <summary>
        /// "150" or "150%" gives 1.5; unset gives 1.
        /// </summary>
        static double getPercent(object value)
        {
            var text = StrictConverter.Convert<string>(value);
            return string.IsNullOrEmpty(text) ? 1 : double.Parse(text.TrimEnd('%'), CultureInfo.InvariantCulture) / 100;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
