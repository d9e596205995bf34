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
		internal string GetText(Cell context)
		{
			return Column.GetText(context) + Row.GetText(context);
		}
	}
}
