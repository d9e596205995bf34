namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A sheet of an external workbook.
	/// </summary>
	public class ExternalSheet : Worksheet
	{
		public ExternalSheet(ExternalWorkbook workbook, string name)
			: base(workbook, name)
		{
		}
	}
}
