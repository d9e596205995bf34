namespace AlroRia.Chart.UI
{
    /// <summary>
    /// One point of a scatter series: its index and its X and Y values.
    /// </summary>
    public class ScatterValue
    {
        public ScatterValue(int index, double x, double y)
        {
            Index = index;
            X = x;
            Y = y;
        }

        public int Index { get; private set; }
        public double X { get; private set; }
        public double Y { get; private set; }
    }
}
