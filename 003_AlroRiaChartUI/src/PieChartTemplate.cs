namespace AlroRia.Chart.UI
{
    /// <summary>
    /// Specifies a template for a pie chart view.
    /// </summary>
    public class PieChartTemplate : ChartTemplate
    {
        /// <summary>
        /// Gets or sets a value indicating whether this pie chart slices are exploded out.
        /// </summary>
        public bool IsExploded { get; set; }
    }
}
