/*
 * Turns a chart style, a series index and a color scheme into a fill brush. The style chooses a
 * fill pattern, the pattern chooses a color for the index, and that color is resolved against the
 * scheme into a WPF brush. GetBrush can also be called directly by other code in the assembly.
 * Converting back is not supported.
 */
namespace AlroRia.Chart.UI
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Media;
    using AlroRia.Drawing;

    sealed class PatternConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var style = StrictConverter.Convert<ChartStyle>(values[0]);
            int index = StrictConverter.Convert<int>(values[1], 0);
            var colorScheme = StrictConverter.Convert<ColorScheme>(values[2]);

            return GetBrush(style, index, colorScheme);
        }

        internal static Brush GetBrush(ChartStyle style, int index, ColorScheme colorScheme)
        {
            var pattern = getFillPattern(style);
            var color = pattern.GetColor(index);
            return AlroRia.Drawing.UI.Internals.ColorBaseToBrushConverter.ColorBaseToBrush(color, colorScheme);
        }

        private static FillPattern getFillPattern(ChartStyle style)
        {
            // Style 41 is checked before the modulo below, so it gets the light grey pattern
            // rather than 41 % 8 = 1, which is grey.
            if (style.Index == 41)
                return new LightGreyFillPattern();

            // Styles repeat in groups of eight. For example, style 10 gives 10 % 8 = 2, the accent
            // pattern, and style 16 gives 0, the Accent6 fade. A negative Index leaves a negative
            // remainder in C#, so it falls to default and throws.
            switch (style.Index % 8)
            {
                case 0: return new FadePattern(SchemeColorValue.Accent6);
                case 1: return new GreyFillPattern();
                case 2: return new AccentFillPattern();
                case 3: return new FadePattern(SchemeColorValue.Accent1);
                case 4: return new FadePattern(SchemeColorValue.Accent2);
                case 5: return new FadePattern(SchemeColorValue.Accent3);
                case 6: return new FadePattern(SchemeColorValue.Accent4);
                case 7: return new FadePattern(SchemeColorValue.Accent5);
                case 8: return new FadePattern(SchemeColorValue.Accent6);
                default: throw new NotSupportedException();
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
