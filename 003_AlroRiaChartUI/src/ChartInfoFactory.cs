namespace AlroRia.Chart.UI
{
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;

    /// <summary>
    /// The layout of a chart's series: values[0] is the series collection and values[1] the
    /// grouping, a Grouping or a BarGrouping. Pie series are laid out as slices of the first (a
    /// pie binds its items second, to be laid out again once its slices are made from new values).
    /// </summary>
    class ChartInfoFactory : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!StrictConverter.Has(values, 1))
                return null;
            var series = (IEnumerable)values[0];
            var pie = series.OfType<PieSeries>().FirstOrDefault();
            if (pie != null)
                return new PieChartLayout(pie);
            string grouping = values.Length > 1 && values[1] != null ? values[1].ToString() : "Standard";
            switch (grouping)
            {
                case "Stacked":
                    return new StackedChartLayout<ValueStack>(series);
                case "PercentStacked":
                    return new PercentStackedChartLayout<ValueStack>(series);
                case "Clustered":
                    return new ClusteredChartLayout(series, false);
                default:
                    return new ClusteredChartLayout(series, true);
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
