namespace AlroRia.Chart.UI
{
    using AlroRia.Drawing;

    /// <summary>
    /// The six accent colours in turn. Each later round of six is darker or lighter by turns:
    /// -0.25, +0.25, -0.5, +0.5, -0.75, +0.75, then again.
    /// </summary>
    internal class AccentFillPattern : FillPattern
    {
        public override ColorBase GetColor(int index)
        {
            int round = index / 6;
            double tint = 0;
            if (round > 0)
            {
                tint = 0.25 * (((round + 1) / 2 - 1) % 3 + 1);
                if (round % 2 == 1)
                    tint = -tint;
            }
            return new ThemeColor(SchemeColorValue.Accent1 + index % 6, tint);
        }
    }
}
