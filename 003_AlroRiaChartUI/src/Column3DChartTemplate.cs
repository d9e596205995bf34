namespace AlroRia.Chart.UI
{
    /// <summary>
    /// Represents a template for a 3-D column chart.
    /// </summary>
    public class Column3DChartTemplate : ColumnChartTemplate
    {
        /// <summary>
        /// Gets or sets the shape of the columns.
        /// </summary>
        public ChartShape Shape { get; set; }
    }
}
