/*
 * Turns a bound chart into an observer for the binding's target, building a new one on each
 * conversion; nothing converts back.
 */
namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using AlroRia.Chart.UI.Internals;

    /// <summary>
    /// A ScatterChartObserver of the bound ScatterChart.
    /// </summary>
    class ScatterChartObserverFactory : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // UnsetValue or any value not a ScatterChart throws InvalidCastException here.
            return new ScatterChartObserver((ScatterChart)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
