namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A pane of a worksheet window, given by the first row and column it shows.
	/// </summary>
	public class WorksheetPane
	{
		public WorksheetPane(PaneType paneType)
		{
			PaneType = paneType;
		}

		public PaneType PaneType { get; private set; }
		public int Top { get; set; }
		public int Left { get; set; }
	}
}
