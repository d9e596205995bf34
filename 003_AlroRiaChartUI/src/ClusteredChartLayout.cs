namespace AlroRia.Chart.UI
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using AlroRia.Chart.Internals;

    /// <summary>
    /// Each value stands on its own from the floor. Clustered series share a category side by side;
    /// standard (3-D) series each take their own depth slot and the whole category width.
    /// </summary>
    class ClusteredChartLayout : ChartLayout
    {
        readonly Dictionary<KeyValuePair<int, int>, double> values = new Dictionary<KeyValuePair<int, int>, double>();
        readonly bool standard;
        readonly int count;

        public ClusteredChartLayout(IEnumerable series, bool standard)
        {
            this.standard = standard;
            foreach (Series s in series)
            {
                SeriesCount++;
                foreach (NumericValue value in ((INumericValuesProvider)s).GetValues())
                {
                    values[new KeyValuePair<int, int>(value.Index, s.Index)] = value.Value;
                    count = Math.Max(count, value.Index + 1);
                }
            }
        }

        public override int Count
        {
            get { return count; }
        }

        public override double GetZ(int seriesIndex)
        {
            return standard ? seriesIndex : 0;
        }

        public override Bounds GetBounds(int index, int seriesIndex)
        {
            return fromFloor(values[new KeyValuePair<int, int>(index, seriesIndex)], 0);
        }

        public override Bounds GetBounds(NumericValue value, Series series, double floor)
        {
            return fromFloor(value.Value, floor);
        }

        static Bounds fromFloor(double value, double floor)
        {
            return Bounds.Create(Math.Min(value, floor), Math.Max(value, floor));
        }

        /// <summary>
        /// Series i of n takes the i-th of n equal slices of the category.
        /// </summary>
        internal override Bounds GetXBounds(Bounds xBounds, int seriesIndex, int seriesCount)
        {
            if (standard || seriesCount <= 1)
                return xBounds;
            double width = (xBounds.High - xBounds.Low) / seriesCount;
            return Bounds.Create(xBounds.Low + seriesIndex * width, xBounds.Low + (seriesIndex + 1) * width);
        }
    }
}
