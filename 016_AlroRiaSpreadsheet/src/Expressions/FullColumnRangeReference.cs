namespace AlroRia.Spreadsheet.Expressions
{
	public class FullColumnRangeReference : FullRangeReference<Column, Row>
	{
		public FullColumnRangeReference(DimensionReference<Column, Row> first, DimensionReference<Column, Row> last)
			: base(first, last)
		{
		}

		public override Range GetRange(Cell context)
		{
			return new FullColumnRange(First.GetDimension(context), Last.GetDimension(context));
		}
	}
}
