namespace AlroRia.Chart.UI
{
    using System.Windows;

    /// <summary>
    /// Casts binding values, taking DependencyProperty.UnsetValue (a source not there yet) as null
    /// or as the given default. A value of another type throws InvalidCastException.
    /// </summary>
    internal static class StrictConverter
    {
        public static T Convert<T>(object o) where T : class
        {
            return o == DependencyProperty.UnsetValue ? null : (T)o;
        }

        public static T Convert<T>(object o, T defaultValue)
        {
            return o == DependencyProperty.UnsetValue ? defaultValue : (T)o;
        }
    }
}
