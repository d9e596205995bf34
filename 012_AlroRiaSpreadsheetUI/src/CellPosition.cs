namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// A row and column index pair, as a layout's top-left corner.
	/// </summary>
	internal struct CellPosition
	{
		public CellPosition(int row, int column)
			: this()
		{
			Row = row;
			Column = column;
		}

		public int Row { get; private set; }
		public int Column { get; private set; }

		public static implicit operator CellPosition(CellAddress address)
		{
			return new CellPosition(address.Row, address.Column);
		}

		public static explicit operator CellAddress(CellPosition position)
		{
			return new CellAddress(position.Row, position.Column);
		}
	}
}
