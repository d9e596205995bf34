namespace AlroRia.Chart.UI
{
    /// <summary>
    /// Represents a template for a 3-D area chart.
    /// </summary>
    public class Area3DChartTemplate : AreaChartTemplate
    {
    }
}
