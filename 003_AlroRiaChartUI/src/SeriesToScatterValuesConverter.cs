namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Data;
    using AlroRia.Chart.Internals;

    /// <summary>
    /// The points of a category series, as a ScatterPanel places its markers and labels: values[0]
    /// is the series and values[1] the ChartLayout. Each point stands at the middle of its
    /// category (X from 0 to the category count) at its value as the layout draws it.
    /// </summary>
    class SeriesToScatterValuesConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!StrictConverter.Has(values, 2))
                return null;
            var series = (Series)values[0];
            var layout = (ChartLayout)values[1];
            return ((INumericValuesProvider)series).GetValues()
                .Select(v => new ScatterValue(v.Index, v.Index + 0.5, layout.GetValue(v, series, 0))).ToList();
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
