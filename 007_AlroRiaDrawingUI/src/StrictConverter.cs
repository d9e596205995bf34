/*
 * Turns binding values into typed results, mapping the WPF unset marker to null.
 */
using System;
using System.Windows;

namespace AlroRia.Drawing.UI
{
    internal class StrictConverter
    {
        /// <summary>
        /// Convert DependencyProperty.UnsetValue to null;
        /// </summary>
        public static T Convert<T>(object o) where T : class
        {
            if (o == DependencyProperty.UnsetValue)
                return null;
            // A non-null value of another type throws InvalidCastException.
            return (T) o;
        }

        /// <summary>
        /// Convert DependencyProperty.UnsetValue to null;
        /// </summary>
        public static T? ConvertToValue<T>(object o) where T : struct
        {
            if (o == DependencyProperty.UnsetValue)
                return null;
            if (o == null)
                return null;
            // Unboxing a value of a different struct type throws InvalidCastException.
            return (T?) o;
        }
    }
}
