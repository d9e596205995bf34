namespace AlroRia.Chart.UI
{
    /// <summary>
    /// A range from Low to High on one axis. A value type, so callers may rescale a copy without
    /// touching the layout it came from.
    /// </summary>
    internal struct Bounds
    {
        public double Low { get; set; }
        public double High { get; set; }

        public static Bounds Create(double low, double high)
        {
            return new Bounds { Low = low, High = high };
        }
    }
}
