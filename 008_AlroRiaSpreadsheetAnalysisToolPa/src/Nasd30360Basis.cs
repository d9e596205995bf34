using System;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	/// <summary>
	/// US (NASD) 30/360.
	/// </summary>
	class Nasd30360Basis : ConstantDateBasis {
		protected override int DaysInYearImp { get { return 360; } }
		protected override DateBasisType Type {
			get { return DateBasisType.Nasd30360; }
		}
		internal override int DaysBetweenImp(DateTime start, DateTime end) {
			int startD = start.Day;
			int endD = end.Day;
			// The last day of February counts as the 30th when it starts the span, and when both
			// ends are; a 31st end counts as the 30th only after a start on the 30th or 31st.
			bool startFebEnd = start.Month == 2 && startD == DateTime.DaysInMonth(start.Year, 2);
			if (startFebEnd && end.Month == 2 && endD == DateTime.DaysInMonth(end.Year, 2)) endD = 30;
			if (startFebEnd || startD == 31) startD = 30;
			if (endD == 31 && startD == 30) endD = 30;
			return (end.Year - start.Year) * 360 + (end.Month - start.Month) * 30 + (endD - startD);
		}
	}
}
