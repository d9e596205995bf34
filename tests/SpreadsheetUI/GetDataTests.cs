/*
 * Writes the rows of a text file into the sheet with GridGetData.WriteRows, starting at the active
 * cell. It does this for one tab-separated and one comma-separated file. Numbers and booleans must
 * come in as typed values, and text starting with an equals sign must be entered as a formula. The
 * temporary files are deleted whether the checks pass or fail.
 */
using System.IO;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Data;
using AlroRia.Spreadsheet.UI;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class GetDataTests
	{
		[Fact]
		public void TabAndCommaSeparatedFilesAreWrittenFromTheActiveCell()
		{
			Worksheet sheet = NewSheet();
			string tabs = Path.GetTempFileName(), commas = Path.GetTempFileName();
			try
			{
				// The tab file keeps its commas inside values; a value that can't be read is skipped.
				File.WriteAllLines(tabs, new[] { "Name\tPrice", "a,b\t15", "c\tTRUE", "=====\t7" });
				// The second line's formula reads B1, which the first line writes once A1 is the
				// active cell, so B2 evaluates to 4.
				File.WriteAllLines(commas, new[] { "x,2", "y,=B1*2" });
				// With B2 as the active cell, the first file's top-left value lands there and each
				// later field or line moves one column or row on.
				sheet.ActiveCell = sheet[1, 1];
				GridGetData.WriteRows(sheet, new TextConnection(tabs));
				Assert.Equal("Name", sheet[1, 1].Value);
				Assert.Equal("Price", sheet[1, 2].Value);
				Assert.Equal("a,b", sheet[2, 1].Value);
				Assert.Equal(15d, sheet[2, 2].Value);
				Assert.Equal(true, sheet[3, 2].Value);
				Assert.Null(sheet[4, 1].Value);
				Assert.Equal(7d, sheet[4, 2].Value);

				sheet.ActiveCell = sheet[0, 0];
				GridGetData.WriteRows(sheet, new TextConnection(commas));
				Assert.Equal("x", sheet[0, 0].Value);
				Assert.Equal(2d, sheet[0, 1].Value);
				Assert.Equal("=B1*2", sheet[1, 1].Formula);
				Assert.Equal(4d, sheet[1, 1].Value);
			}
			finally
			{
				File.Delete(tabs);
				File.Delete(commas);
			}
		}
	}
}
