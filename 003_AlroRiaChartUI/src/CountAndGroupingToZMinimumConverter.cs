namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// The minimum of the depth axis that CountAndGroupingToZAxisInfoConverter gives for the same
    /// values: minus the series count for standard grouping, else -1.
    /// </summary>
    class CountAndGroupingToZMinimumConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var info = (AxisInfo)new CountAndGroupingToZAxisInfoConverter().Convert(values, typeof(AxisInfo), parameter, culture);
            return info.Minimum;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
