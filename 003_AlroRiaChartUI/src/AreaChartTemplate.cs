namespace AlroRia.Chart.UI
{
    /// <summary>
    /// Represents a template for an area chart.
    /// </summary>
    public class AreaChartTemplate : ChartTemplate
    {
        /// <summary>
        /// Gets or sets how the series are grouped.
        /// </summary>
        public Grouping Grouping { get; set; }
    }
}
