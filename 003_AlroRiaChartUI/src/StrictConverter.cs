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

        /// <summary>
        /// Whether the first count values of a multi-binding are there: a binding whose source
        /// is not found yet (an element name, an ancestor, a path through null) gives UnsetValue
        /// or null, and there is nothing to draw until it is.
        /// </summary>
        public static bool Has(object[] values, int count)
        {
            for (int i = 0; i < count; i++)
                if (values[i] == null || values[i] == DependencyProperty.UnsetValue)
                    return false;
            return true;
        }
    }
}
