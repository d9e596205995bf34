using System;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	/// <summary>
	/// Actual/actual: actual days, and years of 365 or 366 days.
	/// </summary>
	class ActualActualBasis : DateBasis {
		internal override int DaysBetweenImp(DateTime start, DateTime end) {
			return (end.Date - start.Date).Days;
		}
		public override double DaysInYear(DateTime date) {
			return DateTime.IsLeapYear(date.Year) ? 366 : 365;
		}
		/// <summary>
		/// Within one calendar year, that year's length; within a year's span, 366 when it holds a
		/// Feb 29; longer spans use the average length of the years they touch.
		/// </summary>
		public override double YearFrac(DateTime from, DateTime to) {
			if (from > to) return YearFrac(to, from);
			double days = DaysBetween(from, to);
			if (from.Year == to.Year)
				return days / DaysInYear(from);
			if (to <= from.AddYears(1)) {
				bool leapDay = false;
				for (int y = from.Year; y <= to.Year; y++)
					if (DateTime.IsLeapYear(y) && from <= new DateTime(y, 2, 29) && new DateTime(y, 2, 29) <= to)
						leapDay = true;
				return days / (leapDay ? 366 : 365);
			}
			double average = (new DateTime(to.Year + 1, 1, 1) - new DateTime(from.Year, 1, 1)).TotalDays / (to.Year - from.Year + 1);
			return days / average;
		}
		/// <summary>
		/// The actual length of the coupon period holding settlement.
		/// </summary>
		public override double CoupDays(DateTime settlement, DateTime maturity, Frequency frequency) {
			return (CoupCd(settlement, maturity, frequency, true, true) - CoupCd(settlement, maturity, frequency, true, false)).TotalDays;
		}
		/// <summary>
		/// The coupon date on or before settlement, or with next the one after it. Coupons fall
		/// whole periods back from maturity; with endOfMonth, a maturity on a month's last day
		/// puts every coupon on its month's last day.
		/// </summary>
		internal static DateTime CoupCd(DateTime settlement, DateTime maturity, Frequency frequency, bool endOfMonth, bool next) {
			int months = 12 / (int)frequency;
			bool eom = endOfMonth && maturity.Day == DateTime.DaysInMonth(maturity.Year, maturity.Month);
			int n = 0;
			DateTime d = maturity;
			while (d > settlement)
				d = Step(maturity, -++n * months, eom);
			return next ? Step(maturity, -(n - 1) * months, eom) : d;
		}
		private static DateTime Step(DateTime maturity, int months, bool eom) {
			DateTime d = maturity.AddMonths(months);
			return eom ? new DateTime(d.Year, d.Month, DateTime.DaysInMonth(d.Year, d.Month)) : d;
		}
	}
}
