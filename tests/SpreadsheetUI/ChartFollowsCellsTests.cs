using System.Collections.Generic;
using System.Linq;
using AlroRia.Chart;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Chart;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class ChartFollowsCellsTests
	{
		[Fact]
		public void AChangedCellOfAChartedRangeReachesTheSeries()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 0].Value = 1d;
			sheet[1, 0].Formula = "=C1*2";
			// As Insert Chart joins a series to its slice of the selection.
			var series = new PieSeries { Values = new RangeNumericReference(sheet.GetRange("A1:A2")) };
			var told = new List<string>();
			series.ValueChanged += (s, e) => told.Add("ValueChanged");
			series.PropertyChanged += (s, e) => told.Add(e.PropertyName);

			sheet[0, 0].Value = 4d;
			Assert.Equal(new[] { "ValueChanged", "Values" }, told);
			// A cell the range's formula reads changes it too, once; a cell outside it that changes
			// none of its numbers is not told.
			told.Clear();
			sheet[0, 2].Value = 3d;
			sheet[5, 5].Value = 1d;
			Assert.Equal(new[] { "ValueChanged", "Values" }, told);
			Assert.Equal(new[] { 4d, 6d }, series.GetValues().Select(v => v.Value));

			// A scatter's X values, its categories, are followed as its values are.
			var scatter = new ScatterSeries { XValues = new RangeNumericReference(sheet.GetRange("E1:E2")), YValues = new RangeNumericReference(sheet.GetRange("A1:A2")) };
			told.Clear();
			scatter.ValueChanged += (s, e) => told.Add("ValueChanged");
			scatter.PropertyChanged += (s, e) => told.Add(e.PropertyName);
			sheet[1, 4].Value = 7d;
			Assert.Equal(new[] { "ValueChanged", "Categories" }, told);
		}
	}
}
