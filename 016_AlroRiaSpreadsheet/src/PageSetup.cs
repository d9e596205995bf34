using AlroRia.Core;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// How a worksheet is printed: paper, orientation, scale or the number of pages to fit it in,
	/// and the order of the pages.
	/// </summary>
	public class PageSetup
	{
		public PaperSize PaperSize { get; set; } = PaperSize.Letter;
		public Orientation Orientation { get; set; } = Orientation.Portrait;

		/// <summary>
		/// In percent.
		/// </summary>
		public int Scale { get; set; } = 100;

		/// <summary>
		/// The number of pages across and down to fit the sheet in when the properties ask for
		/// it; 0 for no limit.
		/// </summary>
		public int FitToWidth { get; set; } = 1;
		public int FitToHeight { get; set; } = 1;
		public PageOrder PageOrder { get; set; }
	}
}
