namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using AlroRia.Drawing;

    /// <summary>
    /// The shape's ShapeProperties, for a properties page to edit. A shape without them is given
    /// empty ones first, so this conversion changes the bound object and never returns null.
    /// </summary>
    class EnsureShapePropertiesConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var shape = (IShape)value;
            if (shape.ShapeProperties == null)
                shape.ShapeProperties = new ShapeProperties();
            return shape.ShapeProperties;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
