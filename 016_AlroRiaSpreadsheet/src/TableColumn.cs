namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A column of a table: its header caption and the unique name files store for it.
	/// </summary>
	public class TableColumn
	{
		public TableColumn(Table table, int index)
		{
			Table = table;
			Index = index;
		}

		public Table Table { get; private set; }

		/// <summary>
		/// Zero-based position in the table.
		/// </summary>
		public int Index { get; private set; }

		public string Name { get; set; }
		public string UniqueName { get; set; }
	}
}
