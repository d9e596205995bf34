namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// True when any of the bound booleans is true. A value not there (null or unset) makes the
    /// result unset, so the binding falls back; with SkipNull such values are left out instead.
    /// </summary>
    class OrConverter : IMultiValueConverter
    {
        public bool SkipNull { get; set; }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool result = false;
            foreach (var value in values)
            {
                if (value == null || value == DependencyProperty.UnsetValue)
                {
                    if (SkipNull)
                        continue;
                    return DependencyProperty.UnsetValue;
                }
                result |= (bool)value;
            }
            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
