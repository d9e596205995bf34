namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Members are numbered 0, 1, 2 in the order declared, so reordering them changes their numeric
	/// values.
	/// </summary>
	public enum CalculationMode
	{
		Manual,
		Automatic,
		AutomaticExceptTables,
	}
}
