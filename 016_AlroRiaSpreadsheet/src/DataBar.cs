namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// How a data bar is drawn in its cells.
	/// </summary>
	public class DataBar
	{
		/// <summary>
		/// Whether the value is shown beside the bar.
		/// </summary>
		public bool ShowValue { get; set; } = true;
	}
}
