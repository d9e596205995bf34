namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// The choices of the insert dialog.
	/// </summary>
	public enum RangeInsertionType
	{
		ShiftCellsRight,
		ShiftCellsDown,
		EntireRow,
		EntireColumn,
	}
}
