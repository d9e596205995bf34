using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A rectangle of cells given by its corners.
	/// </summary>
	public abstract class CellsRange : SimpleRange
	{
		private readonly Worksheet _worksheet;
		private readonly RangeAddress _address;

		protected CellsRange(Worksheet worksheet, RangeAddress address)
		{
			_worksheet = worksheet;
			_address = address;
		}

		public override Worksheet Worksheet { get { return _worksheet; } }
		public override RangeAddress Address { get { return _address; } }

		/// <summary>
		/// A SingleCellRange when the corners meet, otherwise a MultiCellsRange.
		/// </summary>
		public bool IsSingleCell
		{
			get { return _address.TopLeft == _address.BottomRight; }
		}

		/// <summary>
		/// The row or column of the range on the side the direction points to: its last row for
		/// Down, its first column for Left.
		/// </summary>
		public CellsRange GetSlice(NavigationDirection direction)
		{
			CellAddress tl = _address.TopLeft, br = _address.BottomRight;
			switch (direction)
			{
				case NavigationDirection.Up: return Create(_worksheet, new RangeAddress(tl, new CellAddress(tl.Row, br.Column)));
				case NavigationDirection.Down: return Create(_worksheet, new RangeAddress(new CellAddress(br.Row, tl.Column), br));
				case NavigationDirection.Left: return Create(_worksheet, new RangeAddress(tl, new CellAddress(br.Row, tl.Column)));
				default: return Create(_worksheet, new RangeAddress(new CellAddress(tl.Row, br.Column), br));
			}
		}

		public static CellsRange Create(Worksheet worksheet, RangeAddress address)
		{
			if (address.TopLeft == address.BottomRight)
				return new SingleCellRange(worksheet, address.TopLeft);
			return new MultiCellsRange(worksheet, address);
		}

		protected static CellReference ToCellReference(Cell cell)
		{
			return new StaticCellReference(new AnchoredRowReference(cell.Row, true), new AnchoredColumnReference(cell.Column, true));
		}
	}
}
