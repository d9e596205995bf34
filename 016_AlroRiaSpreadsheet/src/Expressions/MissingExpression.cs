namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// An argument left out, as in =PMT(0.1,12,,1); it shows as nothing and computes as null.
	/// </summary>
	public class MissingExpression : ConstantExpression
	{
		public MissingExpression()
			: base(null)
		{
		}
	}
}
