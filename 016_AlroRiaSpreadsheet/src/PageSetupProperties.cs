namespace AlroRia.Spreadsheet
{
	public class PageSetupProperties
	{
		/// <summary>
		/// Whether the sheet is printed on the pages its page setup gives rather than at its
		/// scale.
		/// </summary>
		public bool FitToPage { get; set; }
	}
}
