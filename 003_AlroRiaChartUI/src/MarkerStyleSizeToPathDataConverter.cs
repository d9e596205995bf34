namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;

    /// <summary>
    /// The outline of a marker: values[0] is its symbol (MarkerStyle?; null means automatic),
    /// values[1] its size in points (int?; 5 when unset) and, optionally, values[2] the series
    /// index that picks the automatic symbol. None gives no geometry.
    /// </summary>
    class MarkerStyleSizeToPathDataConverter : IMultiValueConverter
    {
        static readonly MarkerStyle[] builtIn =
        {
            MarkerStyle.Diamond, MarkerStyle.Square, MarkerStyle.Triangle, MarkerStyle.X, MarkerStyle.Star,
            MarkerStyle.Circle, MarkerStyle.Plus, MarkerStyle.Dot, MarkerStyle.Dash,
        };

        /// <summary>
        /// The built-in symbols in the order automatic markers take them, series after series.
        /// </summary>
        public static MarkerStyle GetMarkerStyleFromIndex(int index)
        {
            return builtIn[index % builtIn.Length];
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var style = StrictConverter.Convert<MarkerStyle?>(values[0], null);
            int size = StrictConverter.Convert<int?>(values[1], null) ?? 5;
            if (style == null || style == MarkerStyle.Auto)
                style = GetMarkerStyleFromIndex(values.Length > 2 ? StrictConverter.Convert<int>(values[2], 0) : 0);
            string data = getUnitPathData(style.Value);
            if (data == null)
                return null;
            Geometry geometry = Geometry.Parse(data).Clone();
            geometry.Transform = new ScaleTransform(size, size);
            geometry.Freeze();
            return geometry;
        }

        /// <summary>
        /// The symbol in a 1 by 1 square.
        /// </summary>
        static string getUnitPathData(MarkerStyle style)
        {
            switch (style)
            {
                case MarkerStyle.Circle: return "M0,0.5 A0.5,0.5 0 1 1 1,0.5 A0.5,0.5 0 1 1 0,0.5 Z";
                case MarkerStyle.Dash: return "M0,0.4 H1 V0.6 H0 Z";
                case MarkerStyle.Diamond: return "M0.5,0 L1,0.5 0.5,1 0,0.5 Z";
                case MarkerStyle.Dot: return "M0.3,0.5 A0.2,0.2 0 1 1 0.7,0.5 A0.2,0.2 0 1 1 0.3,0.5 Z";
                case MarkerStyle.Plus: return "M0.5,0 V1 M0,0.5 H1";
                case MarkerStyle.Square:
                case MarkerStyle.Picture: return "M0,0 H1 V1 H0 Z";
                case MarkerStyle.Star: return "M0,0 L1,1 M0,1 L1,0 M0.5,0 V1";
                case MarkerStyle.Triangle: return "M0.5,0 L1,1 H0 Z";
                case MarkerStyle.X: return "M0,0 L1,1 M0,1 L1,0";
                default: return null;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
