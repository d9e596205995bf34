namespace AlroRia.Chart.UI
{
    /// <summary>
    /// Represents a template for a scatter chart.
    /// </summary>
    public class ScatterChartTemplate : ChartTemplate
    {
        /// <summary>
        /// Gets or sets a value indicating whether the points show markers.
        /// </summary>
        public bool HasMarkers { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the points are joined by a smooth curve.
        /// </summary>
        public bool IsSmooth { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the points are left unjoined.
        /// </summary>
        public bool NoLine { get; set; }
    }
}
