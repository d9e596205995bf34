/*
 * Unwraps values that may be DependencyProperty.UnsetValue: an unset value gives null or the
 * supplied default, and any other value is cast to T, which throws if it has another type.
 */
using System.Windows;

namespace AlroRia.Spreadsheet.UI
{
    internal class StrictConverter
    {
        public static T Convert<T>(object o) where T : class
        {
            if (o == DependencyProperty.UnsetValue)
                return null;
            else
                return (T)o;
        }

        public static T Convert<T>(object o, T defaultValue)
        {
            if (o == DependencyProperty.UnsetValue)
                return defaultValue;
            else
                return (T)o;
        }
    }
}
