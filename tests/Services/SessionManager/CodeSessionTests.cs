/*
 * Feeds a sheet table through JsonDataTableFormat to the shared CodeSession instance and checks
 * what it builds. It expects one row object per data row, with properties Col0, Col1 and so on
 * holding the cells, and a map from those property names to the header texts. It also expects an
 * ArgumentException naming the table when the table's name cannot serve as an identifier.
 * GetDataGridColumnsNames is called only after GetDataGridRowsExternal, on the same singleton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Formats;
using EvriMex.SessionManager;
using Xunit;

namespace AlroRia.Tests
{
    // Writes to the table store BigDataTableDALTests reads, so the two run one at a time.
    [Collection("Table store")]
    public class CodeSessionTests
    {
        [Fact]
        public void TableBecomesRowObjectsAndColumnNames()
        {
            // A sheet table, handed on as the start does: header row, then the data rows.
            var sheet = new SpreadsheetDocument(SpreadsheetContext.Default).Workbook.GetActiveWorksheet();
            // The last row puts an embedded quote into the text and leaves the price empty, so
            // both cases pass through the conversion.
            var values = new object[,] { { "TICKER", "PRICE" }, { "AAPL", 1.5 }, { "MSFT", 2.0 }, { "IBM \"x\"", null } };
            for (int row = 0; row < 4; row++)
                for (int col = 0; col < 2; col++)
                    sheet[row, col].Value = values[row, col];
            var table = sheet.AddTable(CellsRange.Create(sheet, new RangeAddress(new CellAddress(0, 0), new CellAddress(3, 1))), null, "Quotes", null);
            var format = new JsonDataTableFormat(table, "Quotes", "closing prices");

            var rows = CodeSession.Instance.GetDataGridRowsExternal(format);
            var names = CodeSession.Instance.GetDataGridColumnsNames();

            // The row objects are read through reflection by property name, since the test has no
            // compile-time type for them.
            Func<object, string, object> cell = (row, col) => row.GetType().GetProperty(col).GetValue(row);
            Assert.Equal(new object[] { "AAPL", "MSFT", "IBM \"x\"" }, rows.Select(row => cell(row, "Col0")));
            // The empty price of the last row comes back as 0.0, not null.
            Assert.Equal(new object[] { 1.5, 2.0, 0.0 }, rows.Select(row => cell(row, "Col1")));
            Assert.Equal(new Dictionary<string, string> { { "Col0", "TICKER" }, { "Col1", "PRICE" } }, names);
        }

        [Fact]
        public void TableNameThatIsNoIdentifierIsRejected()
        {
            // This constructor takes the table name, description, column names and values
            // directly. The braces and the space in the name are what make it no identifier.
            var format = new JsonDataTableFormat("Bad name{}", null, new[] { "A" }, new object[,] { { 1.0 } });
            var error = Assert.Throws<ArgumentException>(() => CodeSession.Instance.GetDataGridRowsExternal(format));
            Assert.Contains("Bad name{}", error.Message);
        }
    }
}
