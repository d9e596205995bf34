namespace AlroRia.Chart.UI
{
    using AlroRia.Drawing;

    /// <summary>
    /// The colours a chart style gives its series (or, with varied colours, its points), by
    /// index. The colours are theme colours, resolved against the chart's colour scheme.
    /// </summary>
    internal abstract class FillPattern
    {
        public abstract ColorBase GetColor(int index);
    }
}
