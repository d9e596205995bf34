/*
 * Turns a table style element and a color scheme, bound in that order, into a background brush
 * through FillToBrushConverter. A missing element, style record or background gives null instead
 * of a brush, and writing back throws NotSupportedException.
 */
using System; 

using System.Text; 
using AlroRia.Drawing; 
using AlroRia.Spreadsheet.UI.Internals;

namespace AlroRia.Spreadsheet.UI
{
    internal class TableStyleElementToBackgroundConverter
        :System.Windows.Data.IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TableStyleElement element = StrictConverter.Convert<TableStyleElement>(values[0]);
            ColorScheme scheme = StrictConverter.Convert<ColorScheme>(values[1]);

            // These checks come after both conversions, so values must hold at least two entries
            // even when the element is absent.
            if (element == null)
                return null; 

            if (element.StyleRecord == null)
                return null;

            if (element.StyleRecord.Background == null)
                return null; 

            return FillToBrushConverter.GetBrush(element.StyleRecord.Background, scheme);
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
