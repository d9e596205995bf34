namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// How a worksheet window is divided: split panes that scroll, or frozen rows and columns.
	/// </summary>
	public enum PaneState
	{
		Split,
		Frozen,
		/// <summary>
		/// Split panes, which scroll each on their own.
		/// </summary>
		Unfrozen = Split,
	}
}
