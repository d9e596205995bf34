namespace AlroRia.Chart.UI
{
    /// <summary>
    /// Represents a template for a bar chart.
    /// </summary>
    public class BarChartTemplate : ChartTemplate
    {
        /// <summary>
        /// Gets or sets how the series are grouped.
        /// </summary>
        public BarGrouping Grouping { get; set; }
    }
}
