namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// The range of a value axis: values[0] is the Axis, whose own Minimum and Maximum win where
    /// set, and values[1] and values[2] the lowest and highest value drawn on it (double?, as a
    /// SeriesObserver gives them). The rest is worked out for about six major steps.
    /// </summary>
    class AxisInfoFactory : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var axis = StrictConverter.Convert<Axis>(values[0]);
            var minimum = StrictConverter.Convert<double?>(values[1], null);
            var maximum = StrictConverter.Convert<double?>(values[2], null);
            AxisInfo info = MinMaxToInfoConverter.GetInfo(minimum, maximum, 6, IncludeZero);
            if (axis == null)
                return info;
            return new AxisInfo(axis.Minimum ?? info.Minimum, axis.Maximum ?? info.Maximum, minimum, maximum);
        }

        /// <summary>
        /// Whether the range always takes in zero.
        /// </summary>
        protected virtual bool IncludeZero
        {
            get { return false; }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
