namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The name of a table of data kept on the server, with its comment.
	/// </summary>
	public class TableDefinedName : DefinedName
	{
		public TableDefinedName(Workbook workbook)
			: base(workbook)
		{
		}
	}
}
