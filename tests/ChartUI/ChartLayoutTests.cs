using System.Collections.ObjectModel;
using System.Linq;
using AlroRia.Chart;
using AlroRia.Chart.UI;
using AlroRia.Chart.UI.Internals;
using Xunit;

namespace AlroRia.Tests
{
    /// <summary>
    /// How the chart UI lays out series values: stacks, percent stacks, pie slices, side-by-side
    /// clusters, and the value range a SeriesObserver gives the value axis. No WPF type is
    /// loaded on these paths.
    /// </summary>
    public class ChartLayoutTests
    {
        /// <summary>
        /// Numeric data that tells when it changes, as a cell reference does.
        /// </summary>
        class Source : NumericDataSource
        {
            public readonly System.Collections.Generic.List<NumericValue> Values = new System.Collections.Generic.List<NumericValue>();
            public override System.Collections.Generic.IEnumerable<NumericValue> NumericValues { get { return Values; } }
            public void Change() { OnValueChanged(); }
            protected override void ReadXmlCore(AlroRia.Core.Serialization.ReadContext context) { }
            protected override void WriteXmlCore(AlroRia.Core.Serialization.WriteContext context) { }
        }

        static T Series<T>(int index, params double[] values) where T : ValueSeries, new()
        {
            var literal = new NumericLiteral();
            literal.Values.AddRange(values.Select((v, i) => new NumericValue(i, v)));
            return new T { Index = index, Values = literal };
        }

        static void AssertBounds(double low, double high, Bounds bounds)
        {
            Assert.Equal(low, bounds.Low, 9);
            Assert.Equal(high, bounds.High, 9);
        }

        [Fact]
        public void StacksPileUpPositiveAndNegativeValuesApart()
        {
            var series = new[] { Series<BarSeries>(0, 3, 1), Series<BarSeries>(1, -2, 4), Series<BarSeries>(2, 5, 0) };
            var layout = new StackedChartLayout<ValueStack>(series);
            Assert.Equal(2, layout.Count);
            AssertBounds(0, 3, layout.GetBounds(0, 0));
            AssertBounds(-2, 0, layout.GetBounds(0, 1));
            AssertBounds(3, 8, layout.GetBounds(0, 2));
            Assert.Equal(8, layout.GetValue(new NumericValue(0, 5), series[2], 0));
            AssertBounds(1, 5, layout.GetBounds(1, 1));

            // Percent stacks scale each category by its total magnitude: 3 + 2 + 5 = 10.
            var percent = new PercentStackedChartLayout<ValueStack>(series);
            AssertBounds(0.3, 0.8, percent.GetBounds(0, 2));
            AssertBounds(-0.2, 0, percent.GetBounds(new NumericValue(0, -2), series[1], 0));
            Assert.Equal(0.8, percent.GetValue(new NumericValue(0, 5), series[2], 0), 9);
        }

        [Fact]
        public void PieSlicesShareTheTurnByMagnitudeAndClustersShareTheCategory()
        {
            var pie = new PieChartLayout(Series<PieSeries>(0, 2, -3, 5));
            AssertBounds(0, 0.2, pie.GetBounds(0, 0));
            AssertBounds(0.2, 0.5, pie.GetBounds(1, 0));
            AssertBounds(0.5, 1, pie.GetBounds(2, 0));

            var series = new[] { Series<BarSeries>(0, 3, -1), Series<BarSeries>(1, 2) };
            var clustered = new ClusteredChartLayout(series, false);
            Assert.Equal(2, clustered.Count);
            AssertBounds(-1, 0, clustered.GetBounds(1, 0));
            AssertBounds(0.5, 1, clustered.GetXBounds(Bounds.Create(0, 1), 1, clustered.SeriesCount));
            Assert.Equal(0, clustered.GetZ(1));
            // Standard (3-D) series each take a depth slot and the whole category.
            var standard = new ClusteredChartLayout(series, true);
            AssertBounds(0, 1, standard.GetXBounds(Bounds.Create(0, 1), 1, standard.SeriesCount));
            AssertBounds(-0.9, -0.6, standard.GetZBounds(1));
        }

        [Fact]
        public void SeriesObserverRangesFollowGroupingAndValueChanges()
        {
            var series = new ObservableCollection<BarSeries> { Series<BarSeries>(0, 3, -1), Series<BarSeries>(1, 2, 4) };
            var observer = new SeriesObserver<BarSeries>(series, BarGrouping.Clustered);
            Assert.Equal(-1, observer.Minimum);
            Assert.Equal(4, observer.Maximum);

            series.Add(Series<BarSeries>(2, 1));
            observer = new SeriesObserver<BarSeries>(series, BarGrouping.Stacked);
            var source = new Source();
            series[2].Values = source;
            source.Values.Add(new NumericValue(0, 5));
            // Values changed without telling: the cached range stays until a series reports it.
            Assert.Equal(10, observer.Maximum);
            ((NumericLiteral)series[0].Values).Values[0].Value = 10;
            Assert.Equal(10, observer.Maximum);
            int generation = observer.Generation;
            source.Change();
            Assert.True(observer.Generation > generation);
            Assert.Equal(17, observer.Maximum);
            Assert.Equal(-1, observer.ActualMinimum);

            observer = new SeriesObserver<BarSeries>(series, BarGrouping.PercentStacked);
            Assert.Equal(1, observer.Maximum);
            Assert.Equal(-1 / 4.0, observer.Minimum);
        }

        [Fact]
        public void SeriesObserverRangesCoverEmptyFirstSeriesNegativeOnlyIndexesAndAddedSeries()
        {
            // An empty first series leaves the range to the later ones.
            var series = new ObservableCollection<BarSeries> { Series<BarSeries>(0), Series<BarSeries>(1, 2, -3) };
            Assert.Equal(2, new SeriesObserver<BarSeries>(series, BarGrouping.Stacked).Maximum);
            // Index 1 holds only a negative value: its bar reaches -100%.
            var percent = new SeriesObserver<BarSeries>(series, BarGrouping.PercentStacked);
            Assert.Equal(-1, percent.Minimum);
            Assert.Equal(1, percent.Maximum);

            // A series added after the range was read widens it.
            var observer = new SeriesObserver<BarSeries>(series, BarGrouping.Clustered);
            Assert.Equal(2, observer.Maximum);
            series.Add(Series<BarSeries>(2, 7));
            Assert.Equal(7, observer.Maximum);
        }
    }
}
