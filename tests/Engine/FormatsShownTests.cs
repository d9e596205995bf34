/*
 * Checks which fill and data bar a cell shows under conditional formats, table styles and their
 * mix, and how negative fractions print. Each rule gets its own style from Fill, so a cell's
 * ActualBackground is matched by reference to the rule or table element that won. The first test
 * applies rules in order and then changes a value and deletes a row to see the formats follow. The
 * second lays a conditional rule over a table cell.
 */
using AlroRia.Spreadsheet;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class FormatsShownTests
	{
		/// <summary>
		/// A new solid-fill style on each call keeps every rule's Background a distinct instance,
		/// which the Assert.Same checks depend on.
		/// </summary>
		private static DifferentialStyleRecord Fill()
		{
			return new DifferentialStyleRecord { Background = new PatternFill(PatternType.Solid) };
		}

		[Fact]
		public void ConditionalFormatsFollowTheValuesOfTheirCells()
		{
			Worksheet sheet = NewSheet();
			// Row by row, A is tested against 15 and against B: 0 < 5 and 10 < 15 meet only the
			// less rule, 20 meets both (20 > 15, 20 < 25), and 12 meets neither (12 <= 15, 12 >=
			// 5).
			double[] values = { 0, 10, 20, 12 }, bounds = { 5, 15, 25, 5 };
			for (int i = 0; i < 4; i++)
			{
				sheet[i, 0].Value = values[i];
				sheet[i, 1].Value = bounds[i];
			}
			// A5 holds text, so it gets no data bar and doesn't count toward the bar's lowest and
			// highest numbers.
			sheet[4, 0].Value = "text";
			Range range = sheet.GetRange("A1:A5");
			var greater = new CellIsFormattingRule { Operator = ConditionalFormattingOperator.GreaterThan, Formula1 = "15", DifferentialStyleRecord = Fill() };
			// Written for A1, the formula reads the B cell of each row.
			var less = new CellIsFormattingRule { Operator = ConditionalFormattingOperator.LessThan, Formula1 = "B1", DifferentialStyleRecord = Fill() };
			sheet.ApplyFormattingRule(greater, range);
			sheet.ApplyFormattingRule(less, range);
			var bar = new DataBarFormattingRule();
			sheet.ApplyFormattingRule(bar, range);
			// A colour scale after them gives way where they set a fill.
			sheet.ApplyFormattingRule(new ColorScaleFormattingRule(), sheet.GetRange("A1:A3"));
			// A1 to A3 already have fills from the cell-is rules, so the colour scale's colour
			// isn't what they show.
			Assert.Same(less.Background, sheet[0, 0].ActualBackground);
			Assert.Same(less.Background, sheet[1, 0].ActualBackground);
			// Both apply to 20 (< 25); the first rule wins.
			Assert.Same(greater.Background, sheet[2, 0].ActualBackground);
			Assert.Null(sheet[3, 0].ActualBackground);
			Assert.Same(bar, sheet[1, 0].DataBar.First);
			// The numbers in A1:A5 run from 0 to 20, so A2's 10 sits at (10 - 0) / (20 - 0) = 0.5.
			Assert.Equal(0.5, sheet[1, 0].DataBar.Second);
			Assert.Null(sheet[4, 0].DataBar.First);

			bool told = false;
			sheet.CellBordersOrBackgroundChanged += (s, e) => told = true;
			// Raising A2 to 40 makes it both greater than 15 and the highest number, so its bar
			// reaches 1.
			sheet[1, 0].Value = 40d;
			Assert.True(told);
			Assert.Same(greater.Background, sheet[1, 0].ActualBackground);
			Assert.Equal(1d, sheet[1, 0].DataBar.Second);
			// The range's lowest and highest numbers follow its rows.
			sheet.DeleteFullRange(new FullRowRange(sheet.Rows[1]));
			// Deleting the row that holds 40 leaves 0, 20 and 12; 20, now in row 2, is the new
			// highest, so its bar is again 1.
			Assert.Equal(1d, sheet[1, 0].DataBar.Second);
		}

		[Fact]
		public void ATableCellShowsItsStylesElementForItsPlaceUnderTheConditionalFormats()
		{
			Worksheet sheet = NewSheet();
			var style = new TableStyle("Test");
			var whole = new TableStyleElement(TableStyleElementType.WholeTable, Fill());
			var stripe = new TableStyleElement(TableStyleElementType.FirstRowStripe, Fill());
			var header = new TableStyleElement(TableStyleElementType.HeaderRow, Fill());
			var firstColumn = new TableStyleElement(TableStyleElementType.FirstColumn, Fill());
			foreach (var element in new[] { whole, stripe, header, firstColumn })
				style.Elements.Add(element);
			// In B2:D5, row 2 is the header, row 3 the first stripe and row 4 falls back to the
			// whole-table element; row 6 lies outside the table and has no fill.
			Table table = sheet.AddTable(sheet.GetRange("B2:D5"), style, "T", null);
			Assert.Same(header.StyleRecord.Background, sheet[1, 1].ActualBackground);
			Assert.Same(stripe.StyleRecord.Background, sheet[2, 1].ActualBackground);
			Assert.Same(whole.StyleRecord.Background, sheet[3, 2].ActualBackground);
			Assert.Null(sheet[5, 1].ActualBackground);
			table.FirstColumnVisible = true;
			// Once the first column is shown, its element wins over the stripe at B3.
			Assert.Same(firstColumn.StyleRecord.Background, sheet[2, 1].ActualBackground);

			var rule = new CellIsFormattingRule { Operator = ConditionalFormattingOperator.EqualTo, Formula1 = "0", DifferentialStyleRecord = Fill() };
			// C3 holds no value yet meets the equal-to-0 rule, and the rule's fill shows over the
			// table's.
			sheet.ApplyFormattingRule(rule, sheet.GetRange("C3"));
			Assert.Same(rule.Background, sheet[2, 2].ActualBackground);
		}

		/// <summary>
		/// The mixed numbers that FractionFormat shows for "# ?/4" and "# ?/?".
		/// </summary>
		[Fact]
		public void ANegativeFractionShowsItsOwnValue()
		{
			// The sign goes on the whole part: -1.25 prints as -1 1/4, and with no whole part
			// -0.25 prints as -1/4.
			Assert.Equal("-1 1/4", AlroRia.Core.Fraction.Calculate(-1.25, 4).ToString());
			Assert.Equal("-1/4", AlroRia.Core.Fraction.Calculate(-0.25, 4).ToString());
			// With denominators up to 9, -2.3333 comes closest to -2 1/3.
			Assert.Equal("-2 1/3", AlroRia.Core.Fraction.FindClosest(-2.3333, 9).ToString());
		}
	}
}
