/*
 * Turns a bound series into an observer for the binding's target, building a new one on each
 * conversion; nothing converts back.
 */
namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using AlroRia.Chart.UI.Internals;

    /// <summary>
    /// A ScatterSeriesObserver of the bound ScatterSeries.
    /// </summary>
    class ScatterSeriesObserverFactory : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unlike StrictConverter, this cast does not absorb UnsetValue: any value not a
            // ScatterSeries throws InvalidCastException.
            return new ScatterSeriesObserver((ScatterSeries)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
