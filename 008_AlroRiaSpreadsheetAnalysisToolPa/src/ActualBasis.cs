/*
 * Gives actual calendar days and a year fixed at construction, 360 or 365 as DateBasis.GetBasis
 * passes it.
 */
using System;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	/// <summary>
	/// Actual/360 and Actual/365: actual days over a fixed year.
	/// </summary>
	class ActualBasis : ConstantDateBasis {
		private readonly int _daysInYear;
		private readonly DateBasisType _type;
		public ActualBasis(int daysInYear, DateBasisType type) {
			_daysInYear = daysInYear;
			_type = type;
		}
		protected override int DaysInYearImp { get { return _daysInYear; } }
		protected override DateBasisType Type { get { return _type; } }
		internal override int DaysBetweenImp(DateTime start, DateTime end) {
			// Date drops the time of day, so noon to next morning counts 1 day.
			return (end.Date - start.Date).Days;
		}
	}
}
