namespace AlroRia.Chart.UI
{
    using System.Collections.Generic;

    /// <summary>
    /// The values of one category across the series, piled up in series order: positive values
    /// upward from zero, negative ones downward.
    /// </summary>
    internal class ValueStack : ChartStack
    {
        readonly Dictionary<int, Bounds> bounds = new Dictionary<int, Bounds>();
        readonly Dictionary<int, double> tops = new Dictionary<int, double>();
        double maximum;
        double minimum;

        public override void AddValue(NumericValue value, int seriesIndex)
        {
            Bounds b;
            if (value.Value >= 0)
            {
                b = Bounds.Create(maximum, maximum + value.Value);
                maximum = b.High;
                tops[seriesIndex] = b.High;
            }
            else
            {
                b = Bounds.Create(minimum + value.Value, minimum);
                minimum = b.Low;
                tops[seriesIndex] = b.Low;
            }
            bounds[seriesIndex] = b;
        }

        public override double Maximum
        {
            get { return maximum; }
        }

        public override double Minimum
        {
            get { return minimum; }
        }

        public override Bounds GetBounds(int seriesIndex)
        {
            return bounds[seriesIndex];
        }

        /// <summary>
        /// The far end of the series' piece: where a stacked line or area passes.
        /// </summary>
        public override double GetValue(int seriesIndex)
        {
            return tops[seriesIndex];
        }
    }
}
