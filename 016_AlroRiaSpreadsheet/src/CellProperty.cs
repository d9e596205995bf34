namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A property of cell formatting that can be set by name.
	/// </summary>
	public enum CellProperty
	{
		Foreground,
	}
}
