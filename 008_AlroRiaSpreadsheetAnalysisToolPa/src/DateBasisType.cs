/*
 * Lists five named day-count basis values, numbered zero through four.
 */
namespace AlroRia.Spreadsheet.AnalysisToolPak {
	public enum DateBasisType {
		Nasd30360 = 0,
		ActualActual = 1,
		Actual360 = 2,
		Actual365 = 3,
		European360 = 4,
	}
}
