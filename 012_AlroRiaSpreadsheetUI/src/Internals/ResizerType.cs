namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// The handle of a formula reference's outline that is dragged: its border moves it, a corner
	/// resizes it from the opposite corner.
	/// </summary>
	public enum ResizerType
	{
		None,
		Move,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}
}
