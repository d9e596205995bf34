namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;

    /// <summary>
    /// The formatting of one data point: values[0] is the series (an IDataPointOwner) and
    /// values[1] the point's index. Gives the DataPoint with that index, or null when the point
    /// has none of its own. Further values (such as a ChangeObserver's Generation) only make the
    /// binding run again.
    /// </summary>
    class DataPointsAccessor : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var owner = StrictConverter.Convert<IDataPointOwner>(values[0]);
            if (owner == null || owner.DataPoints == null || values[1] == System.Windows.DependencyProperty.UnsetValue)
                return null;
            int index = System.Convert.ToInt32(values[1], culture);
            return owner.DataPoints.FirstOrDefault(p => p.Index == index);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
