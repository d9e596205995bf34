namespace AlroRia.Chart.UI.Internals
{
    using System;
    using System.Collections.Specialized;
    using System.Linq;
    using AlroRia.Core.Notification;

    /// <summary>
    /// The X and Y ranges over all the points of a scatter chart, for its two value axes; null
    /// while there are no points. Worked out again whenever a series is added, removed or changes
    /// its values.
    /// </summary>
    public class ScatterChartObserver : ViewModelBase
    {
        readonly ScatterChart _chart;

        public ScatterChartObserver(ScatterChart chart)
        {
            _chart = chart;
            foreach (var series in chart.Series)
                series.ValueChanged += onValueChanged;
            chart.Series.CollectionChanged += onSeriesChanged;
        }

        public double? MinimumX { get { return range(v => v.X, false); } }
        public double? MaximumX { get { return range(v => v.X, true); } }
        public double? MinimumY { get { return range(v => v.Y, false); } }
        public double? MaximumY { get { return range(v => v.Y, true); } }

        double? range(Func<ScatterValue, double> select, bool maximum)
        {
            var values = _chart.Series.SelectMany(ScatterSeriesObserver.GetScatterValues).Select(select).ToList();
            if (values.Count == 0)
                return null;
            return maximum ? values.Max() : values.Min();
        }

        private void onSeriesChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                foreach (ScatterSeries s in e.NewItems)
                    s.ValueChanged += onValueChanged;
            if (e.OldItems != null)
                foreach (ScatterSeries s in e.OldItems)
                    s.ValueChanged -= onValueChanged;
            onValueChanged(sender, e);
        }

        private void onValueChanged(object sender, EventArgs e)
        {
            notifyPropertyChanged("MinimumX");
            notifyPropertyChanged("MaximumX");
            notifyPropertyChanged("MinimumY");
            notifyPropertyChanged("MaximumY");
        }
    }
}
