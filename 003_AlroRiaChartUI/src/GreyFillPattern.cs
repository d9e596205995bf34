namespace AlroRia.Chart.UI
{
    using AlroRia.Drawing;

    /// <summary>
    /// Greys: the text colour lightened further for each series, over six series, then again.
    /// </summary>
    internal class GreyFillPattern : FillPattern
    {
        public override ColorBase GetColor(int index)
        {
            return new ThemeColor(SchemeColorValue.Text1, 0.15 + index % 6 * 0.14);
        }
    }
}
