/*
 * Registers five attached properties that pass chart objects down an element tree: the chart, its
 * chart area, its plot area, the clicked object and the edited object. They all go through one
 * helper, which gives each a null default and marks it as inheriting, so a value set on an
 * ancestor can be read from any descendant through the typed getters.
 */
namespace AlroRia.Chart.UI
{
    using System.Windows;

    /// <summary>
    /// The chart objects an element shows, inherited down the element tree (a new window does not
    /// inherit them, so PropertyHelper copies them over).
    /// </summary>
    public static class ChartElement
    {
        /// <summary>
        /// The type given here is the only type SetValue accepts for the property, so setting, say,
        /// a PlotArea into ChartProperty throws.
        /// </summary>
        public static readonly DependencyProperty ChartAreaProperty = register("ChartArea", typeof(ChartArea));
        public static readonly DependencyProperty ChartProperty = register("Chart", typeof(ChartBase));
        public static readonly DependencyProperty PlotAreaProperty = register("PlotArea", typeof(PlotArea));
        /// <summary>
        /// The chart object (series, data point...) the element was clicked on.
        /// </summary>
        public static readonly DependencyProperty SelectedObjectProperty = register("SelectedObject", typeof(object));
        /// <summary>
        /// The object a properties window edits.
        /// </summary>
        public static readonly DependencyProperty ObjectContextProperty = register("ObjectContext", typeof(object));

        /// <summary>
        /// Keeps the owner type, default and inheritance the same for every property; without
        /// Inherits, only the element that was set would see the value.
        /// </summary>
        static DependencyProperty register(string name, System.Type type)
        {
            return DependencyProperty.RegisterAttached(name, type, typeof(ChartElement),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
        }

        /// <summary>
        /// Where no ancestor sets the property, GetValue returns the null default, and the cast
        /// passes that null through without throwing.
        /// </summary>
        public static ChartArea GetChartArea(DependencyObject obj) { return (ChartArea)obj.GetValue(ChartAreaProperty); }
        public static void SetChartArea(DependencyObject obj, ChartArea value) { obj.SetValue(ChartAreaProperty, value); }
        public static ChartBase GetChart(DependencyObject obj) { return (ChartBase)obj.GetValue(ChartProperty); }
        public static void SetChart(DependencyObject obj, ChartBase value) { obj.SetValue(ChartProperty, value); }
        public static PlotArea GetPlotArea(DependencyObject obj) { return (PlotArea)obj.GetValue(PlotAreaProperty); }
        public static void SetPlotArea(DependencyObject obj, PlotArea value) { obj.SetValue(PlotAreaProperty, value); }
        /// <summary>
        /// These two properties are typed object, so the getters need no cast and the setters
        /// accept any value.
        /// </summary>
        public static object GetSelectedObject(DependencyObject obj) { return obj.GetValue(SelectedObjectProperty); }
        public static void SetSelectedObject(DependencyObject obj, object value) { obj.SetValue(SelectedObjectProperty, value); }
        public static object GetObjectContext(DependencyObject obj) { return obj.GetValue(ObjectContextProperty); }
        public static void SetObjectContext(DependencyObject obj, object value) { obj.SetValue(ObjectContextProperty, value); }
    }
}
