/*
 * Implements spreadsheet date functions: DATEDIF-style differences, workday stepping with fixed or
 * configurable weekends, week numbers, year fractions and workday counts. DateDif calls itself
 * with unit "D" for its MD and YD cases. DateInYear moves a month and day into another year for
 * the Y and YD cases. WORKDAY_INTL maps its weekend argument onto WeekEndType and tests each day
 * through IsWeekEnd. Only WorkDay converts its result back into a serial number, through the
 * worksheet's workbook.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.AnalysisToolPak {

	[AllowDoubleToDateTimeConversion]
	[AllowStringToDateTimeConversion]
	[AddInFunctions]
	public static class DateFunctions {

		public static object DateDif([AccessCellValue] DateTime start_date, [AccessCellValue] DateTime end_date,
				string unit) {
			// Reversed dates give #NUM!, so every unit below can assume end_date is on or after
			// start_date.
			if (start_date > end_date) return Errors.NumError;
			var diff = end_date - start_date;
			int years, months;
			DateTime date;
			// Unit matching ignores case; an unknown unit gives #NUM!.
			switch (unit.ToUpper()) {
			case "Y":
				years = end_date.Year - start_date.Year;
				date = DateInYear(end_date, start_date.Year);
				// The anniversary is end_date's month and day placed in start_date's year; if it
				// falls before start_date, the last year is incomplete. Example: 2020-06-15 to
				// 2023-03-01 gives 3, but 2020-03-01 is earlier than 2020-06-15, so the result is
				// 2.
				if (date < start_date) years--;
				return years;
			case "M":
				// Whole months: a month counts once end_date's day reaches start_date's, so Jan 31
				// to Feb 1 gives 0.
				months = end_date.Year - start_date.Year;
				months *= 12;
				months += end_date.Month - start_date.Month;
				if (end_date.Day < start_date.Day) months--;
				return months;
			case "D":
				return diff.TotalDays;
			case "MD":
				// Counts the days left after the whole months from start_date, so months and years
				// drop out.
				months = (end_date.Year - start_date.Year) * 12 + end_date.Month - start_date.Month;
				date = start_date.AddMonths(months);
				// AddMonths clamps to the month end, so an overshoot steps back one month.
				// Example: 2023-01-31 to 2023-03-05 gives 2 months and 2023-03-31, which is past
				// end_date; one month gives 2023-02-28, leaving 5 days.
				if (date > end_date) date = start_date.AddMonths(months - 1);
				return DateDif(date, end_date, "D");
			case "YM":
				// Whole months left after the whole years: a month counts once end_date's day
				// reaches start_date's, so the year part drops out.
				months = end_date.Month - start_date.Month;
				if (end_date.Day < start_date.Day) months--;
				if (months < 0) months += 12;
				return months;

			case "YD":
				date = DateInYear(end_date, start_date.Year);
				// Uses the anniversary of end_date's month and day on or after start_date.
				// Example: 2020-11-10 to 2023-02-01 tries 2020-02-01, which is too early, so it
				// uses 2021-02-01 and gives 83 days.
				if (date < start_date) date = DateInYear(end_date, start_date.Year + 1);
				return DateDif(start_date, date, "D");
			default:
				return Errors.NumError;
			}
		}

		/// <summary>
		/// A Feb 29 is pulled to Feb 28 when yearDate is not a leap year, because the DateTime
		/// constructor would otherwise throw.
		/// </summary>
		private static DateTime DateInYear(DateTime dt, int yearDate) {
			if (DateTime.IsLeapYear(dt.Year) &&
				!(DateTime.IsLeapYear(yearDate)) &&
				dt.Month == 2 && dt.Day == 29)
				dt = new DateTime(dt.Year, dt.Month, 28);
			return new DateTime(yearDate, dt.Month, dt.Day);
		}

		public enum WeekEndType {
			SaturdaySunday = 1,
			SundayMonday = 2,
			MondayTuesday = 3,
			TuesdayWednesday = 4,
			WednesdayThursday = 5,
			ThursdayFriday = 6,
			FridaySaturday = 7,
			Sunday = 11,
			Monday = 12,
			Tuesday = 13,
			Wednesday = 14,
			Thursday = 15,
			Friday = 16,
			Saturday = 17
		}

		[AddInFunction(Name = "WORKDAY.INTL")]
		public static DateTime WORKDAY_INTL(DateTime start_date, int days, object type, params DateTime[] holidays) {
			// Holidays match by exact DateTime, including the time of day; a date listed twice
			// makes Dictionary.Add throw.
			var holidaysTable = new Dictionary<DateTime, bool>();
			foreach (var h in holidays)
				holidaysTable.Add(h, true);

			var dt = start_date;
			var a = days;
			// Normalizes the weekend argument in order: a cell gives its value, a double is
			// truncated to int, and an int is cast to WeekEndType.
			if (type is Extensibility.ICell) type = ((Extensibility.ICell)type).Value;
			if (type is double) type = (int)(double)type;
			if (type is int) type = (WeekEndType)type;
			Func<DateTime, bool> isWeekEnd;
			if (type is WeekEndType)
				isWeekEnd = d => IsWeekEnd(d, (WeekEndType)type);
			else if (type is string) {
				var s = (string)type;
				// A string mask must have exactly seven characters, each '0' or '1', or a plain
				// Exception is thrown.
				if (s.Length != 7 || s.Count(c => c == '1' || c == '0') != 7) throw new Exception();
				isWeekEnd = d => {
					// DayOfWeek puts Sunday at 0, so this maps Monday to mask position 0 and
					// Sunday to position 6; a '1' there marks a weekend day.
					int index = (int)dt.DayOfWeek - 1;
					if (index < 0) index += 7;
					return s[index] == '1';
				};
			} else {
				throw new Extensibility.ErrorException(Errors.NameError);
			}
			Func<DateTime, bool> isWorkDay = d => {
				if (isWeekEnd(d)) return false;
				return !holidaysTable.ContainsKey(d);
			};
			// Steps one day at a time toward the sign of days and counts down only on work days,
			// so start_date itself never counts and days of 0 returns it unchanged. Example: a
			// Friday with 1 and type 1 skips Saturday and Sunday and lands on Monday.
			while (a != 0) {
				dt = dt.AddDays(Math.Sign(a));
				if (isWorkDay(dt)) {
					a += -Math.Sign(a);
				}
			}
			return dt;
		}

		/// <summary>
		/// Uses the same stepping as WORKDAY_INTL, with a fixed Saturday-Sunday weekend and a
		/// linear scan of the holidays.
		/// </summary>
		public static double WorkDay([WorksheetContext] Extensibility.IWorksheet worksheet,
			DateTime start_date, int days, params DateTime[] holidays) {
			var dt = start_date;
			var a = days;
			Func<DateTime, bool> isWorkDay = d => {
				switch (d.DayOfWeek) {
				case DayOfWeek.Saturday:
				case DayOfWeek.Sunday:
					return false;
				default:
					break;
				}
				foreach (var h in holidays) {
					if (d == h) return false;
				}
				return true;
			};
			while (a != 0) {
				dt = dt.AddDays(Math.Sign(a));
				if (isWorkDay(dt)) {
					a += -Math.Sign(a);
				}
			}
			return worksheet.Workbook.DateTimeToDouble(dt);
		}

		/// <summary>
		/// A weekday is a weekend day for the two pair types that contain it and for its own
		/// single-day type; any other value, including ints outside the enum, gives false.
		/// </summary>
		private static bool IsWeekEnd(DateTime dt, WeekEndType type) {
			switch (dt.DayOfWeek) {
			case DayOfWeek.Friday:
				switch (type) {
				case WeekEndType.ThursdayFriday:
				case WeekEndType.FridaySaturday:
				case WeekEndType.Friday:
					return true;
				default:
					break;
				}
				break;
			case DayOfWeek.Monday:
				switch (type) {
				case WeekEndType.SundayMonday:
				case WeekEndType.MondayTuesday:
				case WeekEndType.Monday:
					return true;
				default:
					break;
				}
				break;
			case DayOfWeek.Saturday:
				switch (type) {
				case WeekEndType.SaturdaySunday:
				case WeekEndType.FridaySaturday:
				case WeekEndType.Saturday:
					return true;
				default:
					break;
				}
				break;
			case DayOfWeek.Sunday:
				switch (type) {
				case WeekEndType.SaturdaySunday:
				case WeekEndType.SundayMonday:
				case WeekEndType.Sunday:
					return true;
				default:
					break;
				}
				break;
			case DayOfWeek.Thursday:
				switch (type) {
				case WeekEndType.WednesdayThursday:
				case WeekEndType.ThursdayFriday:
				case WeekEndType.Thursday:
					return true;
				default:
					break;
				}
				break;
			case DayOfWeek.Tuesday:
				switch (type) {
				case WeekEndType.MondayTuesday:
				case WeekEndType.TuesdayWednesday:
				case WeekEndType.Tuesday:
					return true;
				default:
					break;
				}
				break;
			case DayOfWeek.Wednesday:
				switch (type) {
				case WeekEndType.TuesdayWednesday:
				case WeekEndType.WednesdayThursday:
				case WeekEndType.Wednesday:
					return true;
				default:
					break;
				}
				break;
			default:
				break;
			}
			return false;
		}

		public static int WeekNum(DateTime serial_number,
			[Optional(1)] int return_type) {
			DateTime jan1 = new DateTime(serial_number.Year, 1, 1);
			var wday1 = jan1.DayOfWeek;
			// Week 1 begins on the last firstWeekDay on or before Jan 1; an unlisted return_type
			// keeps Sunday.
			var firstWeekDay = DayOfWeek.Sunday;
			switch (return_type) {
			case 1:
				firstWeekDay = DayOfWeek.Sunday;
				break;
			case 2:
				firstWeekDay = DayOfWeek.Monday;
				break;
			case 11:
				firstWeekDay = DayOfWeek.Monday;
				break;
			case 12:
				firstWeekDay = DayOfWeek.Tuesday;
				break;
			case 13:
				firstWeekDay = DayOfWeek.Wednesday;
				break;
			case 14:
				firstWeekDay = DayOfWeek.Thursday;
				break;
			case 15:
				firstWeekDay = DayOfWeek.Friday;
				break;
			case 16:
				firstWeekDay = DayOfWeek.Saturday;
				break;
			case 17:
				firstWeekDay = DayOfWeek.Sunday;
				break;
			default:
				break;
			}
			int minusDays = wday1 - firstWeekDay;
			if (minusDays < 0) minusDays += 7;
			Contract.Assert(minusDays >= 0);
			Contract.Assert(minusDays < 7);
			var firstWeekBegin = jan1.AddDays(-minusDays);
			TimeSpan diff = serial_number - firstWeekBegin;
			// Example: in 2023 with return_type 2, week 1 starts on Monday 2022-12-26, so
			// 2023-01-02 is 7 days in and falls in week 2; truncation drops any time of day.
			return 1 + (int)(Math.Truncate(diff.TotalDays) / 7);
		}

		public static double YearFrac(DateTime from, DateTime to, [Optional(DateBasisType.Nasd30360)][AllowDoubleToEnumConversion] DateBasisType basis) {
			var dateBasis = DateBasis.GetBasis(basis);
			return dateBasis.YearFrac(from, to);
		}

		[AllowDoubleToDateTimeConversion]
		public static int NetWorkDays(DateTime start_date, DateTime end_date,
			[TreatArrayValueColumnAsDateTimeArray][Optional(null)] params DateTime[] holidays) {
			start_date = start_date.Date;
			end_date = end_date.Date;
			// Time parts are dropped first; reversed dates give the negated count, using the same
			// holidays.
			if (end_date < start_date) return -NetWorkDays(end_date, start_date, holidays);
			int diff = DayOf(start_date);
			diff = 7 - diff;
			diff %= 7;
			// countFrom is the first Sunday on or after start_date and countTo is the last Sunday
			// on or before end_date, so their gap is whole weeks worth 5 workdays each.
			DateTime countFrom = start_date.AddDays(diff);
			diff = DayOf(end_date);
			DateTime countTo = end_date.AddDays(-diff);
			var timediff = countTo - countFrom;
			int days = (int)timediff.TotalDays;
			days = days / 7 * 5;
			// Adds start_date's weekdays up to Saturday and end_date's weekdays since Sunday,
			// capped at 5. Example: Wed 2024-01-03 to Mon 2024-01-15 gives 5 + 3 + 1 = 9; within
			// one week the gap is -7 days, and the resulting -5 is offset by the two partial
			// counts.
			days += (6 - DayOf(start_date)) % 6;
			days += Math.Min(DayOf(end_date), 5);
			if (holidays != null) {
				foreach (var holiday in holidays) {
					switch (holiday.DayOfWeek) {
					case DayOfWeek.Sunday:
					case DayOfWeek.Saturday:
						continue;
					default:
						break;
					}
					// Each weekday holiday in range removes one day, so a holiday listed twice is
					// subtracted twice.
					if (start_date <= holiday && holiday <= end_date) days--;
				}
			}
			return days;
		}

		private static int DayOf(DateTime dt) {
			return (int)dt.DayOfWeek;
		}
	}
}
