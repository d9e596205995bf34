using System.Collections.Generic;
using System.Text;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// +x or -x. Plus gives its operand unchanged; minus negates it as a number.
	/// </summary>
	public class PrefixUnaryExpression : Expression
	{
		public PrefixUnaryExpression(UnaryOperatorType operatorType, Expression operand)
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
			object value = Operand.Evaluate(context);
			if (Operator == UnaryOperatorType.Plus)
				return value;
			return Operators.Unary(Operator, value, context);
		}

		internal override void AppendText(StringBuilder builder, Cell cell)
		{
			builder.Append(Operator == UnaryOperatorType.Minus ? '-' : '+');
			Operand.AppendText(builder, cell);
		}
	}
}
