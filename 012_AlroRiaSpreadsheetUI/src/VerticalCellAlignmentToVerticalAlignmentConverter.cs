/*
 * Maps a cell's vertical alignment to the WPF VerticalAlignment that places its content; the
 * conversion is one-way.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace AlroRia.Spreadsheet.UI
{
    internal class VerticalCellAlignmentToVerticalAlignmentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch ((VerticalCellAlignment)value)
            {
                case VerticalCellAlignment.Bottom:
                    return VerticalAlignment.Bottom;
                case VerticalCellAlignment.Center:
                    return VerticalAlignment.Center;
                // Justify and Distributed have no WPF counterpart, so both stretch the content
                // over the full cell height.
                case VerticalCellAlignment.Justify:
                case VerticalCellAlignment.Distributed:
                    return VerticalAlignment.Stretch;
                case VerticalCellAlignment.Top:
                    return VerticalAlignment.Top;
                // Any other value, such as an undefined number cast to the enum, throws
                // NotSupportedException; a null value throws in the unboxing cast before the
                // switch.
                default:
                    throw new NotSupportedException();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion back always throws, so bindings that use this converter must be one-way.
            throw new NotSupportedException();
        }
    }
}
