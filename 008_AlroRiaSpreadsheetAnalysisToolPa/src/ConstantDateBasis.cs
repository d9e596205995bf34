using System;

namespace AlroRia.Spreadsheet.AnalysisToolPak {
	/// <summary>
	/// A basis whose every year has the same number of days.
	/// </summary>
	abstract class ConstantDateBasis : DateBasis {
		protected abstract int DaysInYearImp { get; }
		protected abstract DateBasisType Type { get; }
		public override double DaysInYear(DateTime date) {
			return DaysInYearImp;
		}
	}
}
