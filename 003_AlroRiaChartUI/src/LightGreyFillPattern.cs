namespace AlroRia.Chart.UI
{
    using AlroRia.Drawing;

    /// <summary>
    /// Style 41, on a dark plot area: light greys, the background colour darkened further for
    /// each series, over six series, then again.
    /// </summary>
    internal class LightGreyFillPattern : FillPattern
    {
        public override ColorBase GetColor(int index)
        {
            return new ThemeColor(SchemeColorValue.Background1, -0.05 - index % 6 * 0.1);
        }
    }
}
