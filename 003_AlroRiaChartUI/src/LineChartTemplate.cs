namespace AlroRia.Chart.UI
{
    /// <summary>
    /// Represents a template for a line chart.
    /// </summary>
    public class LineChartTemplate : ChartTemplate
    {
        /// <summary>
        /// Gets or sets how the series are grouped.
        /// </summary>
        public Grouping Grouping { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the lines show markers.
        /// </summary>
        public bool Marker { get; set; }
    }
}
