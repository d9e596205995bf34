namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// A cell of a stored reference with its $ flags.
	/// </summary>
	internal struct CellReferenceAddress
	{
		public CellReferenceAddress(int row, int column, bool absoluteRow, bool absoluteColumn)
			: this()
		{
			Row = row;
			Column = column;
			AbsoluteRow = absoluteRow;
			AbsoluteColumn = absoluteColumn;
		}

		public int Row { get; private set; }
		public int Column { get; private set; }
		public bool AbsoluteRow { get; private set; }
		public bool AbsoluteColumn { get; private set; }
	}
}
