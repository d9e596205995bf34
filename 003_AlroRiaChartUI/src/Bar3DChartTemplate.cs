namespace AlroRia.Chart.UI
{
    /// <summary>
    /// Represents a template for a 3-D bar chart.
    /// </summary>
    public class Bar3DChartTemplate : BarChartTemplate
    {
        /// <summary>
        /// Gets or sets the shape of the bars.
        /// </summary>
        public ChartShape Shape { get; set; }
    }
}
