namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// How far a keyboard move goes: one cell, or to the edge of the block of filled cells.
	/// </summary>
	public enum BlockNavigationMode
	{
		None,
		CellWise,
		BlockWise
	}
}
