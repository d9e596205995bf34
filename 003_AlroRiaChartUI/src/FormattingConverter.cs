namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using AlroRia.Core;

    /// <summary>
    /// A value as text: values[0] is the value (a number or a NumericValue) and values[1] the
    /// NumericFormat to show it in; without one the value's own format code applies, and without
    /// that the value's plain text.
    /// </summary>
    class FormattingConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            object value = StrictConverter.Convert<object>(values[0]);
            var format = values.Length > 1 ? StrictConverter.Convert<NumericFormat>(values[1]) : null;
            string code = format != null ? format.FormatCode : null;
            var numericValue = value as NumericValue;
            if (numericValue != null)
            {
                value = numericValue.Value;
                code = code ?? numericValue.FormatCode;
            }
            if (value == null)
                return null;
            if (code == null)
                return System.Convert.ToString(value, culture);
            return System.Convert.ToString(Format.Parse(code).GetFormattedValue(value), culture);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
