namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// The step between the ticks of an axis running from values[0] to values[1]: about a count-th
    /// of the range, rounded up to 1, 2 or 5 times a power of ten. 0 to 100 in 6 steps gives 20.
    /// </summary>
    class MinMaxToStepConverter : IMultiValueConverter
    {
        readonly int count;

        public MinMaxToStepConverter(int count)
        {
            this.count = count;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!StrictConverter.Has(values, 2))
                return null;
            return GetStep(System.Convert.ToDouble(values[0], culture), System.Convert.ToDouble(values[1], culture), count);
        }

        /// <summary>
        /// An empty range takes a step of 1.
        /// </summary>
        internal static double GetStep(double minimum, double maximum, int count)
        {
            double raw = (maximum - minimum) / count;
            if (!(raw > 0))
                return 1;
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double f = raw / magnitude;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * magnitude;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
