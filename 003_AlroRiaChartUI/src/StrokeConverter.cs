namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;
    using AlroRia.Drawing;
    using AlroRia.Drawing.UI.Internals;

    /// <summary>
    /// The line brush of an element: values[0] is its ShapeProperties, values[1] the colour scheme
    /// and values[2] the brush drawn when the element sets no line fill (as
    /// ChartDrawingElement.LineStroke gives it).
    /// </summary>
    class StrokeConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var shapeProperties = StrictConverter.Convert<ShapeProperties>(values[0]);
            var colorScheme = StrictConverter.Convert<ColorScheme>(values[1]);
            var lineFill = shapeProperties != null && shapeProperties.LineProperties != null ? shapeProperties.LineProperties.LineFillProperties : null;
            if (lineFill == null)
                return values.Length > 2 ? StrictConverter.Convert<Brush>(values[2]) : null;
            return LineFillPropertiesToBrushConverter.GetBrush(lineFill, colorScheme);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
