using System;
using System.Globalization;
using System.Threading;
using AlroRia.Spreadsheet;
using Xunit;
using static AlroRia.Tests.Sheets;

namespace AlroRia.Tests
{
	public class TypedValuesTests
	{
		private static void InUnitedStatesCulture(Action test)
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
			try
			{
				test();
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culture;
			}
		}

		[Fact]
		public void TypedThousandsPercentsDatesAndTimesReadAsNumbersAndDates()
		{
			InUnitedStatesCulture(() =>
			{
				Worksheet sheet = NewSheet();
				Cell cell = sheet[2, 3];
				// The value each text typed into D3 gives.
				Func<string, object> typed = text => { cell.Formula = text; return cell.Value; };
				Assert.Equal(1000d, typed("1,000"));
				Assert.Equal(0.05, typed("5%"));
				Assert.Equal(DateTime.FromOADate(0.5), typed("12:00"));
				Assert.Equal(DateTime.FromOADate(0.5) + new TimeSpan(1, 45, 30), typed("13:45:30"));
				Assert.Equal(new DateTime(2024, 1, 15), typed("2024-01-15"));
				Assert.Equal(new DateTime(2024, 1, 15), typed("1/15/2024"));
				sheet[2, 4].Formula = "=D3+1";
				Assert.Equal(45307d, sheet[2, 4].Value);
				// Thousands come in groups of three; a year of two digits is read as the calendar
				// reads it; a date before 1900 stays text, but for a time on the day of serial 0,
				// as a date format shows it for editing.
				Assert.Equal("1,2", typed("1,2"));
				Assert.Equal(new DateTime(2024, 1, 2), typed("1/2/24"));
				Assert.Equal("1/2/0050", typed("1/2/0050"));
				Assert.Equal(DateTime.FromOADate(0.5), typed("12/30/1899 12:00:00 PM"));
			});
		}

		[Fact]
		public void TypedDateAndTimeBoundsOfAValidationAreReadAsDatesAndTimes()
		{
			InUnitedStatesCulture(() =>
			{
				Worksheet sheet = NewSheet();
				var validation = new DataValidation { Range = sheet.GetRange("A1:A2"), Type = DataValidationType.Date };
				validation.Formula1Text = "1/1/2020";
				validation.Formula2Text = "12/31/2020";
				Assert.Equal("1/1/2020", validation.Formula1Text);
				Cell cell = sheet[1, 0];
				Func<string, bool> accepts = text => { cell.Formula = text; return validation.IsValid(cell); };
				Assert.True(accepts("6/15/2020"));
				Assert.False(accepts("1/1/2021"));

				validation.Type = DataValidationType.Time;
				validation.Operator = DataValidationOperator.LessThan;
				validation.Formula1Text = "12:00";
				Assert.True(accepts("9:30"));
				Assert.False(accepts("13:00"));

				// A list's items stay items, each read as a typed value.
				validation.Type = DataValidationType.List;
				validation.Formula1Text = "100,200";
				Assert.True(accepts("200"));
				validation.Formula1Text = "5%, 10%";
				Assert.True(accepts("10%"));
			});
		}
	}
}
