namespace AlroRia.Chart.UI
{
    using AlroRia.Drawing;

    /// <summary>
    /// Shades of one scheme colour, from darker to lighter over six series, then again.
    /// </summary>
    internal class FadePattern : FillPattern
    {
        readonly SchemeColorValue color;

        public FadePattern(SchemeColorValue color)
        {
            this.color = color;
        }

        public override ColorBase GetColor(int index)
        {
            return new ThemeColor(color, -0.5 + index % 6 * 0.2);
        }
    }
}
