namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A reference bound to one column object, whatever the cell of the formula.
	/// </summary>
	public class AnchoredColumnReference : ColumnReference
	{
		public AnchoredColumnReference(Column column, bool isAbsolute)
			: base(isAbsolute)
		{
			Column = column;
		}

		public Column Column { get; private set; }

		public override Worksheet Worksheet { get { return Column.Worksheet; } }

		public override Column GetDimension(Cell context)
		{
			return Column;
		}
	}
}
