/*
 * Checks how a sheet table is built. The optional flags passed to AddTable come out as the table's
 * public, read-only, delete, update and insert properties, and they survive copying the sheet with
 * CopyFrom. A one-row range gives columns named from the header cells, with a generated name for
 * an empty header cell, and no data rows.
 */
using System.Linq;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Formats;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class TableTests
	{
		[Fact]
		public void AddTableTakesTheFlagsAsTheTableCommandsPassThemAndACopiedSheetKeepsThem()
		{
			Worksheet sheet = NewSheet();
			// Shared, read only (isReadWrite), rows deleted (canDelete), not updated (refreshable),
			// inserted (persisted).
			Table table = sheet.AddTable(sheet.GetRange("A1:B3"), null, "T", null, true, true, true, false, true);
			Worksheet copy = sheet.Workbook.AddWorksheet();
			copy.CopyFrom(sheet, new PasteInfo(RangeFunctions.ApplyAll, false, false));
			// The original table and the one CopyFrom put on the copy must agree on all five
			// flags, and Single also requires the copy to hold exactly one table.
			foreach (Table t in new[] { table, copy.Tables.Single() })
			{
				Assert.True(t.IsPublic);
				Assert.True(t.IsReadOnly);
				Assert.True(t.AllowsDelete);
				Assert.False(t.AllowsUpdate);
				Assert.True(t.AllowsInsert);
			}
		}

		[Fact]
		public void ColumnsAreNamedAfterTheHeaderAndAHeaderOnlyTableHasNoDataRows()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 0].Value = "Ticker";
			// A1 holds text and B1 is empty, so the second column gets a generated name. The range
			// is only the header row.
			Table table = sheet.AddTable(sheet.GetRange("A1:B1"), null, "T", null);
			Assert.Equal(new[] { "Ticker", "Column2" }, table.Columns.Select(c => c.Name));
			Assert.Null(table.RangeWithoutHeader);
			Assert.Equal(0, new JsonDataTableFormat(table, "T", null).NumberOfRows);
		}
	}
}
