namespace AlroRia.Spreadsheet.Expressions
{
	public abstract class ColumnReference : DimensionReference<Column, Row>
	{
		protected ColumnReference(bool isAbsolute)
			: base(isAbsolute)
		{
		}
	}
}
