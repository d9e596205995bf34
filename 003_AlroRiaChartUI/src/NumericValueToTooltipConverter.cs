namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// The tooltip of a data point: values[0] is its NumericValue and values[1] its series, e.g.
    /// "Series "Sales" Point "3" Value: 12.5". Points count from 1; a series without a name is
    /// named by its index ("Series1").
    /// </summary>
    class NumericValueToTooltipConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var value = StrictConverter.Convert<NumericValue>(values[0]);
            var series = StrictConverter.Convert<Series>(values[1]);
            if (value == null || series == null)
                return null;
            string name = series.Text != null && series.Text.Value != null ? series.Text.Value : "Series" + (series.Index + 1);
            return string.Format(culture, "Series \"{0}\" Point \"{1}\" Value: {2}", name, value.Index + 1, value.Value);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
