/*
 * Calls the grid's Clear Comments handler, a private static method of GridFormatting, through
 * reflection. It checks that comments are removed only inside the selection and that cell values
 * are left alone.
 */
using System.Reflection;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.UI;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class ClearCommentsTests
	{
		[Fact]
		public void ClearCommentsTakesTheSelectionsCommentsAndLeavesItsContents()
		{
			Worksheet sheet = NewSheet();
			sheet[0, 0].Value = "keep";
			sheet[0, 0].Comment = new Comment();
			sheet[1, 1].Comment = new Comment();
			// C3 lies outside the A1:B2 selection, so its comment must remain as the sheet's only
			// one.
			sheet[2, 2].Comment = new Comment();
			sheet.Selection = sheet.GetRange("A1:B2");
			// The handler that the Clear Comments command runs on the grid's worksheet.
			typeof(GridFormatting).GetMethod("onClearComments", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { sheet, null });
			Assert.Equal("keep", sheet[0, 0].Value);
			Assert.Null(sheet[0, 0].Comment);
			Assert.Null(sheet[1, 1].Comment);
			Assert.NotNull(sheet[2, 2].Comment);
			Assert.Equal(new[] { sheet[2, 2].Comment }, sheet.Comments);
		}
	}
}
