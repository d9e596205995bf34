/*
 * Multi-binding converter that builds a SeriesObserver from a series collection and a grouping.
 * values[0] must be an ObservableCollection of AreaSeries, BarSeries or LineSeries. values[1] is
 * either a Grouping, which is mapped to a BarGrouping, or a BarGrouping used as is. Each call
 * returns a new observer that subscribes to the collection.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Collections.ObjectModel;

namespace AlroRia.Chart.UI.Internals
{
    public class SeriesObserverFactory : IMultiValueConverter
    {
        #region Implementation of IMultiValueConverter

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var series = values[0];
            BarGrouping bg;
            if (values[1] is Grouping)
            {
                switch ((Grouping) values[1])
                {
                        // Standard maps to Clustered. SeriesObserver computes the range for
                        // Clustered and Standard the same way.
                        case Grouping.Standard:
                               bg = BarGrouping.Clustered;
                        break;
                    case Grouping.Stacked:
                               bg = BarGrouping.Stacked;
                        break;
                    case Grouping.PercentStacked:
                               bg = BarGrouping.PercentStacked;
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
            else
                bg = (BarGrouping)values[1];

            // The exact collection type chooses the observer's SeriesType, and with it whether the
            // bar-only range rules apply. Any other value, including null, throws
            // NotSupportedException.
            if (series is ObservableCollection<AreaSeries>)
                return new SeriesObserver<AreaSeries>((ObservableCollection<AreaSeries>)series, bg);
            if (series is ObservableCollection<BarSeries>)
                return new SeriesObserver<BarSeries>((ObservableCollection<BarSeries>)series, bg);

            if (series is ObservableCollection<LineSeries>)
                return new SeriesObserver<LineSeries>((ObservableCollection<LineSeries>)series, bg);
           
            throw new NotSupportedException();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
