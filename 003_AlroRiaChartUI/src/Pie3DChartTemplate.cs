namespace AlroRia.Chart.UI
{
    /// <summary>
    /// Represents a template for a 3-D pie chart.
    /// </summary>
    public class Pie3DChartTemplate : ChartTemplate
    {
        /// <summary>
        /// Gets or sets a value indicating whether slices of the pie chart are exploded out.
        /// </summary>
        /// <value><c>true</c> if exploded; otherwise, <c>false</c>.</value>
        public bool IsExploded { get; set; }
    }
}
