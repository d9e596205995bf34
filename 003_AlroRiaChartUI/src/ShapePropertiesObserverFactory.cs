namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using AlroRia.Chart.UI.Internals;
    using AlroRia.Drawing;

    /// <summary>
    /// A ChangeObserver of the formatting of a shape (an IShape): of the shape itself, its
    /// ShapeProperties, their fill and line and the line's fill.
    /// </summary>
    class ShapePropertiesObserverFactory : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var shape = (IShape)value;
            var observer = new ChangeObserver(shape);
            var properties = shape.ShapeProperties;
            if (properties != null)
            {
                observer.Watch(properties);
                observer.Watch(properties.FillProperties);
                if (properties.LineProperties != null)
                {
                    observer.Watch(properties.LineProperties);
                    observer.Watch(properties.LineProperties.LineFillProperties);
                }
            }
            return observer;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
