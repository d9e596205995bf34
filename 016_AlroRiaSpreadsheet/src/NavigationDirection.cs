namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A direction to move from a cell: Top and Up are the same, as are Bottom, Down and Below.
	/// </summary>
	public enum NavigationDirection
	{
		Left,
		Right,
		Up,
		Down,
		Top = Up,
		Bottom = Down,
		Below = Down,
	}
}
