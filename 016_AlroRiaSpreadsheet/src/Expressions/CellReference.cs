using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A reference to one cell: its row and column references.
	/// </summary>
	public abstract class CellReference
	{
		protected CellReference(RowReference row, ColumnReference column)
		{
			Row = row;
			Column = column;
		}

		public RowReference Row { get; private set; }
		public ColumnReference Column { get; private set; }
		public Worksheet Worksheet { get { return Row.Worksheet; } }

		/// <summary>
		/// The cell referred to from a formula in the given cell.
		/// </summary>
		public Cell GetCell(Cell context)
		{
			return Worksheet[Row.GetDimension(context).Index, Column.GetDimension(context).Index];
		}

		/// <summary>
		/// The cell referred to, taking relative numbered references from A1.
		/// </summary>
		public Cell Cell { get { return GetCell(null); } }

		/// <summary>
		/// "$A$1", "B3" ...
		/// </summary>
		public CellAddress Address { get { return Cell.Address; } }
		public string Label { get { return GetText(null); } }

		/// <summary>
		/// The label as the formula shows it; references carry no names here.
		/// </summary>
		public string NameOrlabel { get { return Label; } }

		/// <summary>
		/// The reference to the cell so far away, with the same locks.
		/// </summary>
		public CellReference Offset(CellRelativeAddress offset)
		{
			return new DynamicCellReference((RowReference)Row.OffsetDim(offset), (ColumnReference)Column.OffsetDim(offset));
		}

		/// <summary>
		/// The next form of the reference in the order $A$1, A$1, $A1, A1, as F4 steps through
		/// them.
		/// </summary>
		public CellReference ToggleLock()
		{
			bool row = Row.IsAbsolute, column = Column.IsAbsolute;
			bool newRow = column ? row : !row;
			bool newColumn = !column;
			Cell cell = Cell;
			return new DynamicCellReference(new AnchoredRowReference(cell.Row, newRow), new AnchoredColumnReference(cell.Column, newColumn));
		}

		internal string GetText(Cell context)
		{
			return Column.GetText(context) + Row.GetText(context);
		}
	}
}
