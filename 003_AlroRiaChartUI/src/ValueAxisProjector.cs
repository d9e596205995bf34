namespace AlroRia.Chart.UI
{
    /// <summary>
    /// Maps values between minimum and maximum linearly onto the range from start to end (pixels,
    /// or model units); MaximumToMinimum turns the mapping around.
    /// </summary>
    public class ValueAxisProjector
    {
        readonly double minimum;
        readonly double maximum;
        readonly double start;
        readonly double end;

        public ValueAxisProjector(double minimum, double maximum, double start, double end, AxisOrientation orientation)
        {
            this.minimum = minimum;
            this.maximum = maximum;
            this.start = orientation == AxisOrientation.MaximumToMinimum ? end : start;
            this.end = orientation == AxisOrientation.MaximumToMinimum ? start : end;
        }

        /// <summary>
        /// Maps the range an axis shows onto start to end, its minimum at start.
        /// </summary>
        public ValueAxisProjector(AxisInfo axis, double start, double end)
            : this(axis.Minimum, axis.Maximum, start, end, AxisOrientation.MinimumToMaximum)
        {
        }

        /// <summary>
        /// An empty range puts every value at the start.
        /// </summary>
        public double GetValue(double value)
        {
            if (maximum == minimum)
                return start;
            return start + (value - minimum) / (maximum - minimum) * (end - start);
        }
    }
}
