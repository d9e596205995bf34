using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;

namespace AlroRia.UI.Internals
{
    /// <summary>
    /// Asks the IIconProvider among the values for the icon of the command in values[0]; null when
    /// either is missing.
    /// </summary>
    internal class CommandToIconConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var command = values[0] as ICommand;
            var provider = values.OfType<IIconProvider>().FirstOrDefault();
            if (command == null || provider == null)
                return null;
            return provider.GetIcon(command);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
