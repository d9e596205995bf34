namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// All the values of an enum, for a list to choose from: of the type given as parameter, or
    /// as the value, or else of the value's own type.
    /// </summary>
    class EnumEnumerator : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Type type = parameter as Type ?? value as Type ?? value.GetType();
            return Enum.GetValues(Nullable.GetUnderlyingType(type) ?? type);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
