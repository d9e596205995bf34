namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using AlroRia.Drawing;

    /// <summary>
    /// The colour scheme of a theme; without a theme, that of the default theme.
    /// </summary>
    public class ThemeConverter : IValueConverter
    {
        public static ColorScheme GetColorScheme(Theme theme)
        {
            return (theme ?? BuiltInThemes.DefaultTheme).ColorScheme;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return GetColorScheme(StrictConverter.Convert<Theme>(value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
