namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// The axis for data from values[0] to values[1] (double?, null when there is no data): the
    /// range widened to whole steps (see MinMaxToStepConverter), the data range kept as its actual
    /// bounds.
    /// </summary>
    class MinMaxToInfoConverter : IMultiValueConverter
    {
        readonly int count;

        public MinMaxToInfoConverter(int count)
        {
            this.count = count;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return GetInfo(StrictConverter.Convert<double?>(values[0], null), StrictConverter.Convert<double?>(values[1], null), count, false);
        }

        /// <summary>
        /// Without data the axis runs from 0 to 1. With includeZero the range always takes in 0;
        /// otherwise only when the data keeps within 5/6 of its far end from it (as 10 to 50
        /// does, giving 0 to 50, and 45 to 50 does not).
        /// </summary>
        internal static AxisInfo GetInfo(double? minimum, double? maximum, int count, bool includeZero)
        {
            if (minimum == null || maximum == null)
                return new AxisInfo(0, 1, null, null);
            double low = minimum.Value, high = maximum.Value;
            if (includeZero || (low > 0 && low < high * 5 / 6))
                low = Math.Min(low, 0);
            if (includeZero || (high < 0 && high > low * 5 / 6))
                high = Math.Max(high, 0);
            double step = MinMaxToStepConverter.GetStep(low, high, count);
            low = Math.Floor(low / step) * step;
            high = Math.Ceiling(high / step) * step;
            if (high == low)
                high += step;
            return new AxisInfo(low, high, minimum, maximum);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
