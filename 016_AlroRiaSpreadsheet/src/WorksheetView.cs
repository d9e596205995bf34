namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// How a worksheet is shown: its zoom, its panes, gridlines and headings.
	/// </summary>
	public class WorksheetView
	{
		/// <summary>
		/// In percent.
		/// </summary>
		public int ZoomScale { get; set; } = 100;

		/// <summary>
		/// Null when the window is not divided.
		/// </summary>
		public Pane Pane { get; set; }

		public bool ShowGridLines { get; set; } = true;
		public bool ShowRowColumnHeaders { get; set; } = true;
		public bool ShowZeros { get; set; } = true;
		public bool RightToLeft { get; set; }
		public bool TabSelected { get; set; }

		/// <summary>
		/// The first cell shown.
		/// </summary>
		public CellAddress TopLeftCell { get; set; }
	}
}
