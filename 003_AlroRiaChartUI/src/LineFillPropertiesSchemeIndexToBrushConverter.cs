/*
 * Chooses the brush for a series line from its line fill properties and a color scheme. When
 * values[1] is not a ColorScheme, the default theme's scheme is used.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Data;
using AlroRia.Drawing;
using AlroRia.Drawing.UI.Internals;

namespace AlroRia.Chart.UI
{
    class LineFillPropertiesSchemeIndexToBrushConverter : IMultiValueConverter
    {
        #region Implementation of IMultiValueConverter

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
			var lfp = StrictConverter.Convert<LineFillProperties>(values[0]);
            var co = values[1] as ColorScheme;
            if (co == null)
                co = BuiltInThemes.DefaultTheme.ColorScheme;

            if (lfp != null)
            {
                return LineFillPropertiesToBrushConverter.GetBrush(lfp, co);
            }
            else
            {
                // Without line fill properties, the color comes from an accent fill pattern at the
                // index in values[2], which must be a boxed int. When only two values are bound,
                // the scheme's Dark1 color is used.
                FillPattern f = new AccentFillPattern();
                if (values.Length > 2)
					return ColorBaseToBrushConverter.ColorBaseToBrush(f.GetColor((int)values[2]), co);
                else
					return ColorBaseToBrushConverter.ColorBaseToBrush(co.Dark1, co);
            }
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
