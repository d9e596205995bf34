namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The name of a sheet of an external workbook.
	/// </summary>
	public class ExternalSheetName
	{
		public string Value { get; set; }
	}
}
