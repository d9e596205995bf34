namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A sheet of macro code or an Excel 4 macro sheet; the workbook keeps its place and name.
	/// </summary>
	public class VbModule : Sheet
	{
		public VbModule(Workbook workbook, string name)
			: base(workbook, name)
		{
		}
	}
}
