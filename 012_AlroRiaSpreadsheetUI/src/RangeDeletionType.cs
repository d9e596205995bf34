namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// The choices of the delete dialog.
	/// </summary>
	public enum RangeDeletionType
	{
		ShiftCellsLeft,
		ShiftCellsUp,
		EntireRow,
		EntireColumn,
	}
}
