using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Input;

namespace AlroRia.UI.Internals
{
    /// <summary>
    /// Shows a RoutedUICommand by its Text; any other value gives null.
    /// </summary>
    internal class CommandToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var command = value as RoutedUICommand;
            return command == null ? null : command.Text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
