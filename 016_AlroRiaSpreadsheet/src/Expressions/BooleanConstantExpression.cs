/*
 * A TRUE or FALSE constant written in a formula.
 */
namespace AlroRia.Spreadsheet.Expressions
{
	public class BooleanConstantExpression : ConstantExpression
	{
		public BooleanConstantExpression(bool value)
			: base(value)
		{
		}
	}
}
