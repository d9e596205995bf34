namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// An axis orientation as the "values in reverse order" check: true for MaximumToMinimum.
    /// Both ways.
    /// </summary>
    class OrientationToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (AxisOrientation)value == AxisOrientation.MaximumToMinimum;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? AxisOrientation.MaximumToMinimum : AxisOrientation.MinimumToMaximum;
        }
    }
}
