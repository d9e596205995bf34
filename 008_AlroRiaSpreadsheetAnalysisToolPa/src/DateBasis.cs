using System;
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	/// <summary>
	/// A day count convention: how many days lie between two dates and how long a year is.
	/// </summary>
	abstract class DateBasis {
		/// <summary>
		/// Days from start to end, negative when end is before start.
		/// </summary>
		internal abstract int DaysBetweenImp(DateTime start, DateTime end);
		/// <summary>
		/// d1 minus d2 in days; by default the days from d2 to d1.
		/// </summary>
		protected virtual int DayDifferenceImp(DateTime d1, DateTime d2) {
			return DaysBetweenImp(d2, d1);
		}
		public abstract double DaysInYear(DateTime date);
		public int DaysBetween(DateTime start, DateTime end) {
			return DaysBetweenImp(start, end);
		}
		public double DayDifference(DateTime d1, DateTime d2) {
			return DayDifferenceImp(d1, d2);
		}
		/// <summary>
		/// d1 minus d2 in years of the year holding d2.
		/// </summary>
		public double YearDifference(DateTime d1, DateTime d2) {
			return DayDifference(d1, d2) / DaysInYear(d2);
		}
		/// <summary>
		/// The fraction of a year between the two dates, in either order.
		/// </summary>
		public virtual double YearFrac(DateTime from, DateTime to) {
			if (from > to) return YearFrac(to, from);
			return DaysBetween(from, to) / DaysInYear(from);
		}
		/// <summary>
		/// Days in the coupon period holding settlement: the year over the coupons per year.
		/// </summary>
		public virtual double CoupDays(DateTime settlement, DateTime maturity, Frequency frequency) {
			return DaysInYear(settlement) / (int)frequency;
		}
		public static bool IsValidBasis(int basis) {
			return basis >= (int)DateBasisType.Nasd30360 && basis <= (int)DateBasisType.European360;
		}
		public static DateBasis GetBasis(int basis) {
			return GetBasis((DateBasisType)basis);
		}
		/// <summary>
		/// A basis code other than 0 to 4 gives #NUM!.
		/// </summary>
		public static DateBasis GetBasis(DateBasisType basis) {
			switch (basis) {
			case DateBasisType.Nasd30360:
				return new Nasd30360Basis();
			case DateBasisType.ActualActual:
				return new ActualActualBasis();
			case DateBasisType.Actual360:
				return new ActualBasis(360, basis);
			case DateBasisType.Actual365:
				return new ActualBasis(365, basis);
			case DateBasisType.European360:
				return new European360Basis();
			default:
				throw new ErrorException(Errors.NumError);
			}
		}
	}
}
