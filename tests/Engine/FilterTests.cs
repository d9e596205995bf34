using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI.Internals;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class FilterTests
	{
		[Fact]
		public void ConditionOnAColumnHidesTheRowsThatDontMatchAndClearingShowsThem()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 0].Value = "Name";
			sheet[0, 1].Value = "Qty";
			string[] names = { "a", "b", "c" };
			double[] quantities = { 1, 5, 3 };
			for (int i = 0; i < 3; i++)
			{
				sheet[i + 1, 0].Value = names[i];
				sheet[i + 1, 1].Value = quantities[i];
			}
			// As Apply Filter makes it from the selection, and as the drop-down of column B sets it.
			sheet.Selection = CellsRange.Create(sheet, new RangeAddress(new CellAddress(0, 0), new CellAddress(3, 1)));
			sheet.AutoFilter = new AutoFilter(sheet.Selection);
			Assert.Equal(2, sheet.AutoFilter.Columns.Count);
			var quantity = new FilterColumnViewModel(sheet.AutoFilter.Columns[1]);
			Assert.Equal(new[] { "1", "3", "5" }, quantity.Values);
			quantity.Value = "2";
			quantity.Operator = FilterOperator.GreaterThan;
			Assert.True(sheet.Rows[0].IsVisible);
			Assert.False(sheet.Rows[1].IsVisible);
			Assert.True(sheet.Rows[2].IsVisible && sheet.Rows[3].IsVisible);
			// The hidden row takes no room: row 3 is drawn where row 2 was.
			Assert.Equal(sheet.Rows.GetOffset(1), sheet.Rows.GetOffset(2));

			// A text condition on column A is met by row 4 alone.
			var name = new FilterColumnViewModel(sheet.AutoFilter.Columns[0]);
			name.Operator = FilterOperator.Equal;
			name.Value = "C";
			Assert.False(sheet.Rows[2].IsVisible);
			Assert.True(sheet.Rows[3].IsVisible);

			sheet.AutoFilter.Clear();
			for (int row = 0; row < 4; row++)
				Assert.True(sheet.Rows[row].IsVisible);
			Assert.Null(sheet.AutoFilter.Columns[1].Filter);
			Assert.Equal(sheet.Rows.GetOffset(1) + sheet.Rows[1].ActualHeight, sheet.Rows.GetOffset(2));
		}
	}
}
