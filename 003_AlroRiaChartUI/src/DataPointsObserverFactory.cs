namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using AlroRia.Chart.UI.Internals;

    /// <summary>
    /// A ChangeObserver of the data points of a series (an IDataPointOwner): of the collection and
    /// of each point in it.
    /// </summary>
    class DataPointsObserverFactory : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new ChangeObserver(((IDataPointOwner)value).DataPoints);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
