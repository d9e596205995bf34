/*
 * Writes a sign operator before its operand; evaluation is left to UnaryExpression.
 */
using System.Text;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// +x or -x.
	/// </summary>
	public class PrefixUnaryExpression : UnaryExpression
	{
		public PrefixUnaryExpression(UnaryOperatorType operatorType, Expression operand)
			: base(operatorType, operand)
		{
		}

		internal override void AppendText(StringBuilder builder, Cell cell)
		{
			// Minus gives -, every other operator +, e.g. -A1.
			builder.Append(Operator == UnaryOperatorType.Minus ? '-' : '+');
			Operand.AppendText(builder, cell);
		}
	}
}
