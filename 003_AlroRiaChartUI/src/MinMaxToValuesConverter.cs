namespace AlroRia.Chart.UI
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// The tick values of an axis: from values[0] up to values[1] by the step values[2]; 0 to 100
    /// by 20 gives 0, 20, 40, 60, 80 and 100.
    /// </summary>
    class MinMaxToValuesConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!StrictConverter.Has(values, 3))
                return null;
            double minimum = System.Convert.ToDouble(values[0], culture);
            double maximum = System.Convert.ToDouble(values[1], culture);
            double step = System.Convert.ToDouble(values[2], culture);
            var result = new List<double>();
            if (!(step > 0))
                return result;
            // Counting steps instead of adding them up keeps rounding errors from piling up.
            // Rounding to 15 digits drops the binary remainder, so that 3 steps of 0.2 are 0.6 and
            // not 0.6000000000000001.
            for (int i = 0; minimum + i * step <= maximum + step / 1000; i++)
                result.Add(double.Parse((minimum + i * step).ToString("G15", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture));
            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
