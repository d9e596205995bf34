namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// Identifies how one cell is displayed: the cell and the colour mode it is drawn in.
	/// </summary>
	internal struct CellDisplayInfoKey
	{
		public CellDisplayInfoKey(Cell cell, ColorMode mode)
		{
			Cell = cell;
			Mode = mode;
		}

		public Cell Cell { get; private set; }
		public ColorMode Mode { get; private set; }
	}
}
