using System;
using System.Globalization;
using System.Threading;
using AlroRia.Spreadsheet;
using Xunit;

namespace AlroRia.Tests
{
	public class TypedValuesTests
	{
		[Fact]
		public void TypedThousandsPercentsDatesAndTimesReadAsNumbersAndDates()
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			try
			{
				Worksheet sheet = new SpreadsheetDocument(SpreadsheetContext.Default).Workbook.GetActiveWorksheet();
				Cell cell = sheet[2, 3];
				Func<string, object> typed = text => { cell.LocalizedFormula = text; return cell.Value; };
				Assert.Equal(1000d, typed("1,000"));
				Assert.Equal(0.05, typed("5%"));
				Assert.Equal(DateTime.FromOADate(0.5), typed("12:00"));
				Assert.Equal(new DateTime(2024, 1, 15), typed("2024-01-15"));
				Assert.Equal(new DateTime(2024, 1, 15), typed("1/15/2024"));
				sheet[2, 4].LocalizedFormula = "=D3+1";
				Assert.Equal(45307d, sheet[2, 4].Value);
				// Thousands come in groups of three, and dates only in the culture's patterns.
				Assert.Equal("1,2", typed("1,2"));
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}
	}
}
