namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The order in which the cells of a selection are walked: along the rows forwards or
	/// backwards.
	/// </summary>
	public enum CellNavigationDirection
	{
		LeftToRight,
		RightToLeft,
	}
}
