/*
 * Converts one numeric binding value into an AxisInfo that runs from 0 to that value, passing null
 * for the last two arguments. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace AlroRia.Chart.UI.Internals
{
    class SimpleAxisInfoFactory : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
			var max = System.Convert.ToDouble(value);
			return new AxisInfo(0, max, null, null);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
