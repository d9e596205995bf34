namespace AlroRia.Chart.UI.Internals
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AlroRia.Core.Notification;

    /// <summary>
    /// The points of a scatter series, read again whenever its values change.
    /// </summary>
    public class ScatterSeriesObserver : ViewModelBase
    {
        readonly ScatterSeries _series;
        IList<ScatterValue> _values;

        public ScatterSeriesObserver(ScatterSeries series)
        {
            _series = series;
            series.ValueChanged += onValueChanged;
            series.PropertyChanged += (sender, e) => onValueChanged(sender, e);
        }

        public IList<ScatterValue> Values
        {
            get { return _values ?? (_values = GetScatterValues(_series)); }
        }

        /// <summary>
        /// Y comes from the series' values. X comes from its X values at the same index when
        /// they are numbers, else it is the point's position counted from 1, as for categories.
        /// </summary>
        internal static IList<ScatterValue> GetScatterValues(ScatterSeries series)
        {
            if (series.YValues == null)
                return new ScatterValue[0];
            var xs = series.XValues is NumericDataSource
                ? ((NumericDataSource)series.XValues).NumericValues.ToDictionary(v => v.Index, v => v.Value)
                : new Dictionary<int, double>();
            return series.GetValues().Select(v =>
            {
                double x;
                return new ScatterValue(v.Index, xs.TryGetValue(v.Index, out x) ? x : v.Index + 1, v.Value);
            }).ToList();
        }

        private void onValueChanged(object sender, EventArgs e)
        {
            _values = null;
            notifyPropertyChanged("Values");
        }
    }
}
