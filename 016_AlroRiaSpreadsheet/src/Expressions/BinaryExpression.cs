/*
 * Holds an operator and its two operands; evaluating computes both operands first and hands their
 * values to Operators.Binary, and the text is left text, symbol, right text.
 */
using System.Collections.Generic;
using System.Text;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet.Expressions
{
	public class BinaryExpression : Expression
	{
		/// <summary>
		/// Indexed by the value of BinaryOperatorType, so the order must match the enum's: Range is
		/// ":", Union is "," and Intersection is a space.
		/// </summary>
		private static readonly string[] Symbols = { "+", "-", "*", "/", "^", "&", "=", "<>", "<", "<=", ">", ">=", ":", ",", " " };

		public BinaryExpression(BinaryOperatorType operatorType, Expression left, Expression right)
		{
			Operator = operatorType;
			Left = left;
			Right = right;
		}

		public BinaryOperatorType Operator { get; private set; }
		public Expression Left { get; private set; }
		public Expression Right { get; private set; }

		protected override IEnumerable<Expression> Children
		{
			get
			{
				yield return Left;
				yield return Right;
			}
		}

		public override object Evaluate(EvaluationContext context)
		{
			return Operators.Binary(Operator, Left.Evaluate(context), Right.Evaluate(context), context);
		}

		internal override void AppendText(StringBuilder builder, Cell cell)
		{
			Left.AppendText(builder, cell);
			builder.Append(Symbols[(int)Operator]);
			Right.AppendText(builder, cell);
		}
	}
}
