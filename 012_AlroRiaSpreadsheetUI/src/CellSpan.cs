namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// How many rows and columns a cell covers.
	/// </summary>
	internal struct CellSpan
	{
		public CellSpan(int row, int column)
			: this()
		{
			Row = row;
			Column = column;
		}

		public int Row { get; private set; }
		public int Column { get; private set; }
	}
}
