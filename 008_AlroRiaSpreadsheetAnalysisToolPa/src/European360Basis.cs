/*
 * Counts days on a 360-day year with 30-day months, following the European 30/360 convention.
 */
using System;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	class European360Basis : ConstantDateBasis {
		protected override int DaysInYearImp { get { return 360; } }
		protected override DateBasisType Type {
			get { return DateBasisType.European360; }
		}
		internal override int DaysBetweenImp(DateTime start, DateTime end) {
			int startY = start.Year;
			int startM = start.Month;
			int startD = start.Day;
			int endY = end.Year;
			int endM = end.Month;
			int endD = end.Day;
			// A 31st is treated as the 30th at either end. Example: Jan 31 to Mar 31 gives 2 * 30
			// + (30 - 30) = 60.
			if (startD == 31) startD = 30;
			if (endD == 31) endD = 30;
			return (endY - startY) * 360 + (endM - startM) * 30 + (endD - startD);
		}
		/// <summary>
		/// Uses raw day numbers with no adjustment for the 31st, taking d1 minus d2.
		/// </summary>
		protected override int DayDifferenceImp(DateTime d1, DateTime d2) {
			int monthDiff = (d1.Year - d2.Year) * 12 + (d1.Month - d2.Month);
			return monthDiff * 30 + (d1.Day - d2.Day);
		}
		protected virtual int DaysBetweenImpOld(DateTime start, DateTime end) {
			return (end.Year - start.Year) * 360 // days in realyears
				   + (end.Month - start.Month) * 30
				   + (Math.Min(end.Day, 30) - Math.Min(start.Day, 0));
		}
	}
}
