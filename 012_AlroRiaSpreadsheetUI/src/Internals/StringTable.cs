namespace AlroRia.Spreadsheet.Internals
{
	/// <summary>
	/// The names of the undo steps the engine's changes are grouped under.
	/// </summary>
	internal static class StringTable
	{
		public const string Table = "Table";
		public const string ColumnWidth = "Column Width";
		public const string RowHeight = "Row Height";
	}
}
