namespace AlroRia.Chart.UI
{
    /// <summary>
    /// Base of the chart templates: the kinds of chart the gallery offers to insert.
    /// </summary>
    public abstract class ChartTemplate
    {
    }
}
