namespace AlroRia.Chart.UI
{
    /// <summary>
    /// Represents a template for a column chart.
    /// </summary>
    public class ColumnChartTemplate : ChartTemplate
    {
        /// <summary>
        /// Gets or sets how the series are grouped.
        /// </summary>
        public BarGrouping Grouping { get; set; }
    }
}
