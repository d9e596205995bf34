/*
 * Lays out one pie series by giving each value a slice range within 0..1, keyed by the value's
 * index. Every layout holds a single group, and every slice sits at Z 0.
 */
namespace AlroRia.Chart.UI
{
    using System;
    using System.Collections.Generic;

    class PieChartLayout : ChartLayout
    {
        readonly Dictionary<int, Bounds> indexToBounds = new Dictionary<int, Bounds>();

        public override double GetZ(int seriesIndex)
        {
            return 0;
        }

        public PieChartLayout(PieSeries s)
        {
			// Two passes are made. The first records cumulative ranges of absolute values, and the
			// second divides them by the grand total. For example, values 1 and -3 give 0..1 and
			// 1..4 with a total of 4, which become 0..0.25 and 0.25..1. If every value is 0, the
			// total is 0 and all bounds become NaN.
			double total = 0;
			Dictionary<int, Bounds> boundsList = new Dictionary<int, Bounds>();
            foreach (NumericValue value in s.Values.NumericValues)
            {
                double rawValue = Math.Abs(value.Value);
                double max = rawValue + total;
                // Dictionary.Add throws if two values share the same Index.
                boundsList.Add(value.Index, Bounds.Create(total, max));
                total = max;
            }

            foreach (KeyValuePair<int, Bounds> kvp in boundsList)
            {
                indexToBounds.Add(kvp.Key, Bounds.Create(kvp.Value.Low / total, kvp.Value.High / total));
            }
        }

        public override int Count
        {
            get { return 1; }
        }

        public override Bounds GetBounds(int index, int seriesIndex)
        {
            // The series index is ignored because a pie layout holds one series. An index with no
            // value throws KeyNotFoundException.
            return indexToBounds[index];
        }

        public override Bounds GetBounds(NumericValue value, Series series, double floor)
        {
            return GetBounds(value.Index, series.Index);
        }

		internal override Bounds GetXBounds(Bounds xBounds, int seriesIndex, int seriesCount)
		{
			throw new NotSupportedException();
		}
    }
}
