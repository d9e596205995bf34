using System.Collections.Generic;
using System.Text;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// x%: the operand divided by 100.
	/// </summary>
	public class PostfixUnaryExpression : Expression
	{
		public PostfixUnaryExpression(UnaryOperatorType operatorType, Expression operand)
		{
			Operator = operatorType;
			Operand = operand;
		}

		public UnaryOperatorType Operator { get; private set; }
		public Expression Operand { get; private set; }

		protected override IEnumerable<Expression> Children
		{
			get { yield return Operand; }
		}

		public override object Evaluate(EvaluationContext context)
		{
			return Operators.Unary(Operator, Operand.Evaluate(context), context);
		}

		internal override void AppendText(StringBuilder builder, Cell cell)
		{
			Operand.AppendText(builder, cell);
			builder.Append('%');
		}
	}
}
