namespace AlroRia.Spreadsheet
{
	public class WorksheetProperties
	{
		/// <summary>
		/// The colour of the sheet's tab; null for the default.
		/// </summary>
		public SpreadsheetColor TabColor { get; set; }
		public PageSetupProperties PageSetupProperties { get; set; }
	}
}
