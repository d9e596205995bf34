namespace AlroRia.Chart.UI
{
    /// <summary>
    /// Places the values of the series of one chart: the value range each data point covers, the
    /// share of the category width it takes and its depth slot.
    /// </summary>
    internal abstract class ChartLayout
    {
        /// <summary>
        /// Number of category slots.
        /// </summary>
        public abstract int Count { get; }

        /// <summary>
        /// Number of series laid out side by side; 0 where the layout does not split categories.
        /// </summary>
        public int SeriesCount { get; protected set; }

        public abstract double GetZ(int seriesIndex);

        public abstract Bounds GetBounds(int index, int seriesIndex);

        public abstract Bounds GetBounds(NumericValue value, Series series, double floor);

        /// <summary>
        /// The value as drawn; unstacked layouts draw the value itself.
        /// </summary>
        public virtual double GetValue(NumericValue value, Series series, double floor)
        {
            return value.Value;
        }

        internal abstract Bounds GetXBounds(Bounds xBounds, int seriesIndex, int seriesCount);

        /// <summary>
        /// The depth a series takes in a 3-D model one unit deep (from 0 back to -1): the middle
        /// 60% of its slot.
        /// </summary>
        internal Bounds GetZBounds(int seriesIndex)
        {
            double slots = GetZ(System.Math.Max(SeriesCount - 1, 0)) + 1;
            double z = GetZ(seriesIndex);
            return Bounds.Create(-(z + 0.8) / slots, -(z + 0.2) / slots);
        }
    }
}
