namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A reference bound to one row object, whatever the cell of the formula.
	/// </summary>
	public class AnchoredRowReference : RowReference
	{
		public AnchoredRowReference(Row row, bool isAbsolute)
			: base(isAbsolute)
		{
			Row = row;
		}

		public Row Row { get; private set; }

		public override Worksheet Worksheet { get { return Row.Worksheet; } }

		public override Row GetDimension(Cell context)
		{
			return Row;
		}
	}
}
