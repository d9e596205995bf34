using System.Collections.Generic;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// An operator applied to one operand. Plus gives its operand unchanged; minus negates it and
	/// percent divides it by 100, as numbers.
	/// </summary>
	public abstract class UnaryExpression : Expression
	{
		protected UnaryExpression(UnaryOperatorType operatorType, Expression operand)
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
	}
}
