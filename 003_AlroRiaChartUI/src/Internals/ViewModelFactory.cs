/*
 * Converter that wraps a chart item in its view model: a PieSeries becomes a PieSeriesViewModel
 * and any other IShape becomes a ShapedViewModel. The PieSeries test runs first, so it wins if a
 * type matches both; anything else, including null, throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace AlroRia.Chart.UI.Internals
{
    class ViewModelFactory : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is PieSeries)
                return new PieSeriesViewModel((PieSeries)value);
            else if (value is AlroRia.Drawing.IShape)
                return new ShapedViewModel((AlroRia.Drawing.IShape)value);
            else
                throw new NotSupportedException();
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
