/*
 * Multi-value binding converter: from a worksheet and an index it builds an OffsetObserver over
 * that worksheet's column or row at the index. A null worksheet yields null instead of an
 * observer.
 */
using System;
using System.Windows.Data;
using AlroRia.Spreadsheet.UI.Internals;
using System.Text;
using AlroRia.Grids;

namespace AlroRia.Spreadsheet.UI
{
    [Obsolete]
    internal class DimensionOffsetObserverFactor : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Worksheet worksheet = StrictConverter.Convert<Worksheet>(values[0]);
            if (worksheet == null)
                return null;
            int position = StrictConverter.Convert<int>(values[1], 0);
            string str = (string)parameter;
            // The comparison is exact and case-sensitive; any other parameter, including null,
            // selects rows.
            if (str == "columns")
                return new OffsetObserver(worksheet.Columns[position]);
            return new OffsetObserver(worksheet.Rows[position]);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion is one-way; a two-way binding would throw here.
            throw new NotSupportedException();
        }
    }
}
