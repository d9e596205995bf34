/*
 * Groups values from several series into one stack per category index and records the overall
 * extremes. Stacks are created the first time an index is seen. Bounds and values for a point are
 * read from the stack of its category, keyed by its series index. Every series shares Z 0 and the
 * full category width.
 */
namespace AlroRia.Chart.UI
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using AlroRia.Chart.Internals;

    class StackedChartLayout<T> : ChartLayout where T : ChartStack, new()
    {
        private readonly double max;
        private readonly int maxIndex;
        private readonly double min;
        protected Dictionary<int, T> stacks;

        public override double GetZ(int seriesIndex)
        {
            return 0;
        }

        public StackedChartLayout(IEnumerable series)
        {
            stacks = new Dictionary<int, T>();
            foreach (Series s in series)
            {
                // Each series must implement INumericValuesProvider; otherwise the cast throws
                // InvalidCastException.
                foreach (NumericValue value in ((INumericValuesProvider)s).GetValues())
                {
                    T stack;
                    if (!stacks.TryGetValue(value.Index, out stack))
                    {
                        stack = new T();
                        stacks.Add(value.Index, stack);
                    }
                    stack.AddValue(value, s.Index);
                    // maxIndex starts at 0, so Count is at least 1. Indices may have gaps: indices
                    // 0 and 3 give Count 4, but indices 1 and 2 have no stack, and looking them up
                    // throws KeyNotFoundException.
                    maxIndex = Math.Max(maxIndex, value.Index);
                }
            }

            // With no series or no values, the loop does not run, so min stays at double.MaxValue
            // and max at double.MinValue.
            min = double.MaxValue;
            max = double.MinValue;
            foreach (T stack in stacks.Values)
            {
                min = Math.Min(min, stack.Minimum);
                max = Math.Max(max, stack.Maximum);
            }
        }

        public override int Count
        {
            get { return maxIndex + 1; }
        }

        public override Bounds GetBounds(int index, int seriesIndex)
        {
            T stack = stacks[index];
            return stack.GetBounds(seriesIndex);
        }

        public override Bounds GetBounds(NumericValue value, Series series, double floor)
        {
            return GetBounds(value.Index, series.Index);
        }

        public override double GetValue(NumericValue value, Series series, double floor)
        {
            T stack = stacks[value.Index];
            return stack.GetValue(series.Index);
        }

        internal override Bounds GetXBounds(Bounds xBounds, int seriesIndex, int seriesCount)
        {
            // Stacked series share one category slot, so the x bounds are returned unchanged
            // whatever the series index or count.
            return xBounds;
        }
    }
}
