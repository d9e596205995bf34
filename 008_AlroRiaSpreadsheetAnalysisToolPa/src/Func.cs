/*
 * Declares a one-argument delegate type returning T2, internal to this assembly.
 */
namespace AlroRia.Spreadsheet.AnalysisToolPak {
	internal delegate T2 Func<T1, T2>(T1 t1);
}
