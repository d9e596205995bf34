/*
 * Three frequency values whose numbers count periods per year: one, two, four.
 */
namespace AlroRia.Spreadsheet.AnalysisToolPak {
	public enum Frequency {
		Annual = 1,
		SemiAnnual = 2,
		Quarterly = 4,
	}
}
