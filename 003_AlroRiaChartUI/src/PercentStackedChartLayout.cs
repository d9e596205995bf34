/*
 * Rescales stacked bounds and values by each category's total span. This makes stacks of different
 * sizes comparable as fractions.
 */
namespace AlroRia.Chart.UI
{
    using System;
    using System.Collections;

    class PercentStackedChartLayout<T> : StackedChartLayout<T> where T : ChartStack, new()
    {
        private const double factor = 1;

        public PercentStackedChartLayout(IEnumerable series) : base(series)
        {
        }

        public override Bounds GetBounds(int index, int seriesIndex)
        {
            Bounds result = stacks[index].GetBounds(seriesIndex);
            // The span adds the magnitudes of both extremes. For a stack with Maximum 30 and
            // Minimum -10, total is 40, so bounds 10..30 become 0.25..0.75. With factor 1 the
            // division below leaves total unchanged. A stack whose extremes are both 0 divides by
            // zero and yields NaN or infinity rather than throwing.
            double total = Math.Abs(stacks[index].Maximum) + Math.Abs(stacks[index].Minimum);
            total /= factor;
            result.High /= total;
            result.Low /= total;
            return result;
        }

        public override double GetValue(NumericValue value, Series series, double floor)
        {
            int index = value.Index;
            T stack = stacks[index];
            double total = Math.Abs(stacks[index].Maximum) + Math.Abs(stacks[index].Minimum);
            total /= factor;
            double result = stack.GetValue(series.Index);
            result /= total;
            return result;
        }
    }
}
