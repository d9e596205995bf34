namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// The scaler from values to lengths: values[0] is the AxisInfo, values[1] the length its
    /// range maps onto (1 when not given, as in the unit model of a 3-D chart) and values[2] the
    /// axis orientation (MinimumToMaximum when not given). Gives a ValueAxisProjector.
    /// </summary>
    class ScalerFactory : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (!StrictConverter.Has(values, 1))
                return null;
            var info = (AxisInfo)values[0];
            double length = values.Length > 1 ? System.Convert.ToDouble(values[1], culture) : 1;
            var orientation = values.Length > 2 ? StrictConverter.Convert(values[2], AxisOrientation.MinimumToMaximum) : AxisOrientation.MinimumToMaximum;
            return new ValueAxisProjector(info.Minimum, info.Maximum, 0, length, orientation);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
