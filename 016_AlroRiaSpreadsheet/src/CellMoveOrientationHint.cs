namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Which way the cells beside an inserted or deleted block move: LeftToRight along the row
	/// (right on insertion, left on deletion), RightToLeft along the column (down on insertion, up
	/// on deletion).
	/// </summary>
	public enum CellMoveOrientationHint
	{
		LeftToRight,
		RightToLeft,
	}
}
