/*
 * Computes the value-axis range for a collection of chart series and keeps it current. Minimum and
 * Maximum are cached and computed lazily: reading either one while its cache is null runs the
 * calculation for the current grouping, which fills both. A change to a series' values, to the
 * collection or to Grouping clears both caches, bumps Generation and raises property-change
 * notifications, so bound views read again and cause a new calculation. MaxIndex separately
 * reports the largest point index across all series.
 */
using System;
using System.Collections.Specialized;
using AlroRia.Core.Notification;
using AlroRia.Chart.Internals;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Chart.UI.Internals
{
    public class SeriesObserver<SeriesType> : ViewModelBase
        where SeriesType : INumericValuesProvider
    {
        private BarGrouping _grouping;
        /// <summary>
        /// Null in these two caches means the range is not computed yet, or that there was no data
        /// to compute it from.
        /// </summary>
        private double? _minimum;
        private double? _Maximum;
        readonly private ObservableCollection<SeriesType> _series;
        private int _generation;

        /// <summary>
        /// True when SeriesType is BarSeries or derives from it. Only bar series get a range below
        /// zero under stacked and percent-stacked grouping; other series types keep a minimum of 0
        /// in both.
        /// </summary>
        private bool IsBarType;

        public SeriesObserver(ObservableCollection<SeriesType> series, BarGrouping grouping)
        {
            Grouping = grouping;
            _series = series;
            foreach (var s in series)
                registerSeries(s);
            IsBarType = typeof(BarSeries).IsAssignableFrom(typeof(SeriesType));
            series.CollectionChanged += series_CollectionChanged;
        }


        /// <summary>
        /// Setting the grouping clears the cached range even when the value is unchanged, because
        /// the range formula depends on the grouping.
        /// </summary>
        public BarGrouping Grouping
        {
            get
            {
                return _grouping;
            }
            set
            {
                _grouping = value;
                ++Generation;
                Maximum = null;
                Minimum = null;
            }
        }

        /// <summary>
        /// Under stacked grouping the axis minimum is clamped to at most 0, and an empty range
        /// reports 0 instead of null. For example, a Minimum of 3 gives 0 and -4 stays -4. Other
        /// groupings pass Minimum through.
        /// </summary>
        public double? ActualMinimum
        {
            get
            {
                var min = this.Minimum;
                if (Grouping == BarGrouping.Stacked)
                    return Math.Min(0, min ?? 0);
                else
                    return min;
            }
        }

        /// <summary>
        /// Reading a null cache runs calculateMinMax. If there are no values anywhere, the cache
        /// stays null and every read calculates again.
        /// </summary>
        public double? Minimum
        {
            get
            {
                if (!_minimum.HasValue)
                    this.calculateMinMax();
                return _minimum;
            }
            private set
            {
                _minimum = value;
                notifyPropertyChanged("Minimum");
                // ActualMinimum is derived from this value, so its listeners are notified as well.
                notifyPropertyChanged("ActualMinimum");
            }
        }


        public double? Maximum
        {
            get
            {
                if (!_Maximum.HasValue)
                    this.calculateMinMax();
                return _Maximum;
            }
            set
            {
                _Maximum = value;
                notifyPropertyChanged("Maximum");
            }
        }

        /// <summary>
        /// Standard and Clustered share the plain min/max calculation. Any other grouping throws
        /// NotSupportedException.
        /// </summary>
        private void calculateMinMax()
        {
            switch (Grouping)
            {
                case BarGrouping.Clustered:
                case BarGrouping.Standard:
                    this.calculateClustered();
                    break;
                case BarGrouping.Stacked:
                    this.calculateStacked();
                    break;
                case BarGrouping.PercentStacked:
                    this.calculatePercentStacked();
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Sums the positive values and the magnitudes of the negative values per point index
        /// across all series. The maximum is set to 1. The minimum starts at 0 and, only for bar
        /// series, drops to the most negative ratio of negative sum to positive sum, or to -1 where
        /// an index has only negatives. Zero values go to the negative sum and add nothing.
        /// </summary>
        private void calculatePercentStacked()
        {
            var positives = new Dictionary<int, double>();
            var negatives = new Dictionary<int, double>();
            foreach (var series in this._series)            
            {
                foreach (var item in series.GetValues())
                {
                    if (!negatives.ContainsKey(item.Index))
                    {
                        if (item.Value > 0)
                        {
                            negatives.Add(item.Index, 0);
                            positives.Add(item.Index, item.Value);
                        }
                        else
                        {
                            negatives.Add(item.Index, -item.Value);
                            positives.Add(item.Index, 0);
                        }
                    }
                    else
                    {
                        if (item.Value > 0)
                            positives[item.Index] += item.Value;
                        else
                            negatives[item.Index] += -item.Value;
                    }
                }
            }
            // With no values in any series, the range stays unset.
            if (negatives.Count == 0) return;
            Maximum = 1;
            Minimum = 0;


            if (IsBarType)
            {
                foreach (var key in positives.Keys)
                {
                    // Example: at one index a bar series has 3 and -6, so positives is 3 and
                    // negatives is 6, and Minimum becomes min(0, -6/3) = -2.
                    if (positives[key] > 0)
                        Minimum = Math.Min(Minimum.Value, (-negatives[key]) / positives[key] * 1);
                    else if (negatives[key] > 0)
                        Minimum = Math.Min(Minimum.Value, -1);
                }
            }
        }

        /// <summary>
        /// Takes the smallest and largest raw value over every point of every series; values 2, -1
        /// and 5 give a range of -1 to 5. If no series has any value, min is still double.MaxValue
        /// and the caches stay null.
        /// </summary>
        private void calculateClustered()
        {
            var min = double.MaxValue;
            var max = double.MinValue;
            foreach (var item in this._series.SelectMany(series => series.GetValues()))
            {
                min = Math.Min(min, item.Value);
                max = Math.Max(max, item.Value);
            }
            if (min != double.MaxValue)
            {
                Maximum = max;
                Minimum = min;
            }
        }

        /// <summary>
        /// Adds the positive and negative parts separately per index, so the range runs from the
        /// most negative stack to the tallest positive stack. The range is assigned again after
        /// each series once any values exist, so the last assignment covers all series.
        /// </summary>
        private void calculateStacked()
        {
            var negatives = new Dictionary<int, double>();
            var positives = new Dictionary<int, double>();
            foreach (var series in this._series)
            {
                foreach (var item in series.GetValues())
                {
                    if (!positives.ContainsKey(item.Index))
                    {
                        positives.Add(item.Index, Math.Max(item.Value, 0));
                        negatives.Add(item.Index, Math.Min(item.Value, 0));
                    }
                    else
                    {
                        positives[item.Index] += Math.Max(item.Value, 0);
                        negatives[item.Index] += Math.Min(item.Value, 0);
                    }
                }
                // Until some series has values, the range stays unset.
                if (positives.Count == 0) continue;
                // Example: series A has 3 at index 0, and series B has -2 at index 0 and 4 at
                // index 1. Positives become {0:3, 1:4} and negatives {0:-2, 1:0}, which gives a
                // range of -2 to 4.
                var max = double.MinValue;
                foreach (var value in positives.Values)
                {
                    max = Math.Max(max, (double)value);
                }
                var min = double.MaxValue;
                foreach (var value in negatives.Values)
                {
                    min = Math.Min(min, (double)value);
                }
                Minimum = min;
                // Stacked series that are not bars always start their axis at 0, overriding the
                // negative sum.
                if (!IsBarType)
                    Minimum = 0;
                Maximum = max;
            }
        }

        /// <summary>
        /// Added series get a ValueChanged handler and removed series lose it. The range is then
        /// cleared for every kind of collection change.
        /// </summary>
        private void series_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if(e.NewItems != null)
                foreach (SeriesType s in e.NewItems)
                {
                    registerSeries(s);
                }
            if (e.OldItems != null)
                foreach (SeriesType s in e.OldItems)
                    s.ValueChanged -= onValueChanged;
            onValueChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The highest point Index found in any series, or 0 when there are no series or no values.
        /// It is an index, not a number of points.
        /// </summary>
        public int MaxIndex
        {
            get
            {
                var max = 0;
                foreach (var s in this._series)
                    max = Math.Max(max, getCount(s));
                return max;
            }
        }

        private static int getCount(SeriesType s)
        {
            var val = 0;
            foreach (var x in s.GetValues())
                val = Math.Max(val, x.Index);
            return val;
        }
        private void registerSeries(SeriesType s)
        {
            s.ValueChanged += onValueChanged;
            // Adding a series can raise the highest index, so MaxIndex listeners are told to read
            // it again.
            notifyPropertyChanged("MaxIndex");
        }

        /// <summary>
        /// The shared clearing path: it bumps Generation first, then clears both caches, whose
        /// notifications make readers calculate the range again.
        /// </summary>
        private void onValueChanged(object sender, EventArgs e)
        {
            ++Generation;            
            Maximum = null;
            Minimum = null;
        }

        /// <summary>
        /// A counter raised on every clearing, so that bindings have one value that changes each
        /// time the range becomes stale.
        /// </summary>
        public int Generation
        {
            get { return _generation; }
            set { _generation = value; notifyPropertyChanged("Generation"); }
        }
    }
}
