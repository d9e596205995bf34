namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The margins of a printed page, in device-independent pixels.
	/// </summary>
	public class PageMargins
	{
		public double Left { get; set; } = 0.7 * 96;
		public double Right { get; set; } = 0.7 * 96;
		public double Top { get; set; } = 0.75 * 96;
		public double Bottom { get; set; } = 0.75 * 96;
		public double Header { get; set; } = 0.3 * 96;
		public double Footer { get; set; } = 0.3 * 96;
	}
}
