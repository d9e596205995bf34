namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The division of a worksheet window: for frozen panes, the number of rows and columns kept
	/// in view; for split panes, the position of the splits.
	/// </summary>
	public class Pane
	{
		public PaneState State { get; set; }
		public double XSplit { get; set; }
		public double YSplit { get; set; }

		/// <summary>
		/// The first cell shown in the bottom-right pane.
		/// </summary>
		public CellAddress TopLeftCell { get; set; }

		public PaneType ActivePane { get; set; } = PaneType.BottomRight;
	}
}
