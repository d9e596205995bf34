/*
 * Defines two attached properties that flow down the element tree: set on an outer element, they
 * reach descendants that set no value of their own, with null as the default.
 */
namespace AlroRia.Chart.UI
{
    using System.Windows;

    /// <summary>
    /// The series and the marker an element shows or edits, inherited down the element tree.
    /// </summary>
    public static class SeriesElement
    {
        /// <summary>
        /// Inherits makes a descendant read the nearest ancestor's value; setting it on a child
        /// overrides it for that child and its own subtree only.
        /// </summary>
        public static readonly DependencyProperty SeriesProperty = DependencyProperty.RegisterAttached("Series", typeof(Series), typeof(SeriesElement),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
        public static readonly DependencyProperty MarkerProperty = DependencyProperty.RegisterAttached("Marker", typeof(Marker), typeof(SeriesElement),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static Series GetSeries(DependencyObject obj) { return (Series)obj.GetValue(SeriesProperty); }
        public static void SetSeries(DependencyObject obj, Series value) { obj.SetValue(SeriesProperty, value); }
        public static Marker GetMarker(DependencyObject obj) { return (Marker)obj.GetValue(MarkerProperty); }
        public static void SetMarker(DependencyObject obj, Marker value) { obj.SetValue(MarkerProperty, value); }
    }
}
