namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The four panes of a split or frozen window; Default is the only pane of an unsplit one.
	/// </summary>
	public enum PaneType
	{
		BottomRight = 0,
		TopRight = 1,
		BottomLeft = 2,
		TopLeft = 3,
		Default = TopLeft,
	}
}
