using AlroRia.Spreadsheet;

namespace AlroRia.Tests
{
	/// <summary>
	/// The setup the tests share.
	/// </summary>
	internal static class Sheets
	{
		/// <summary>
		/// The active worksheet of a new document.
		/// </summary>
		public static Worksheet NewSheet()
		{
			return new SpreadsheetDocument(SpreadsheetContext.Default).Workbook.GetActiveWorksheet();
		}
	}
}
