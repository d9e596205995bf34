/*
 * Writes the percent operator after its operand, e.g. 50%; evaluation, the division included,
 * comes from UnaryExpression.
 */
using System.Text;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// x%: the operand divided by 100.
	/// </summary>
	public class PostfixUnaryExpression : UnaryExpression
	{
		public PostfixUnaryExpression(UnaryOperatorType operatorType, Expression operand)
			: base(operatorType, operand)
		{
		}

		internal override void AppendText(StringBuilder builder, Cell cell)
		{
			Operand.AppendText(builder, cell);
			builder.Append('%');
		}
	}
}
