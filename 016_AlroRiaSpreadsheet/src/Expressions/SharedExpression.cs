namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// One formula used by every cell of a range, written as for its top-left cell; relative
	/// references in it are taken from the cell that uses it.
	/// </summary>
	public class SharedExpression
	{
		public SharedExpression(RangeAddress address, Expression topLeftExpression)
		{
			Address = address;
			TopLeftExpression = topLeftExpression;
		}

		public RangeAddress Address { get; private set; }
		public Expression TopLeftExpression { get; private set; }
	}
}
