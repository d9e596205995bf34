namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// View state of a shown worksheet, inherited by the elements that show it.
	/// </summary>
	public class WorksheetViewModel
	{
		/// <summary>
		/// Set while a scroll bar thumb is dragged: the panes scroll once the drag ends.
		/// </summary>
		public bool DeferScrollUpdate { get; set; }
	}
}
