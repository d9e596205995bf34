namespace AlroRia.Chart.UI
{
    /// <summary>
    /// Represents a template for a 3-D line chart.
    /// </summary>
    public class Line3DChartTemplate : ChartTemplate
    {
    }
}
