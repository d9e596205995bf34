/*
 * An error value written in a formula, evaluating to that Error.
 */
namespace AlroRia.Spreadsheet.Expressions
{
	public class ErrorExpression : ConstantExpression
	{
		public ErrorExpression(Error error)
			: base(error)
		{
		}
	}
}
