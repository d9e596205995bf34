namespace AlroRia.Spreadsheet.AnalysisToolPak {
	/// <summary>
	/// A function of one double, as the solver takes it.
	/// </summary>
	internal delegate double DoubleFunction(double x);
}
