namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A sheet holding a chart and no cells.
	/// </summary>
	public class Chartsheet : Sheet
	{
		public Chartsheet(Workbook workbook, string name)
			: base(workbook, name)
		{
		}
	}
}
