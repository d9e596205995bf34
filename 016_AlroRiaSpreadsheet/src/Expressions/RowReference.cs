namespace AlroRia.Spreadsheet.Expressions
{
	public abstract class RowReference : DimensionReference<Row, Column>
	{
		protected RowReference(bool isAbsolute)
			: base(isAbsolute)
		{
		}
	}
}
