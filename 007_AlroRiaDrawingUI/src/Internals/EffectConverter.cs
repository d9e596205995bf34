using System;
using System.Globalization;
using System.Windows.Data;

namespace AlroRia.Drawing.UI.Internals
{
    /// <summary>
    /// values[0] is the effect properties and values[1] the colour scheme. An effect list gives
    /// its outer shadow as a bitmap effect; anything else gives null.
    /// </summary>
    internal class EffectConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var effectList = values[0] as EffectList;
            if (effectList == null)
                return null;
            return effectList.BitmapEffect(values.Length > 1 ? values[1] as ColorScheme : null);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
