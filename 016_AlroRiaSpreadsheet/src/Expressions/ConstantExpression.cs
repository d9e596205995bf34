/*
 * Holds a fixed value that evaluation returns unchanged, whatever the context; its text comes from
 * Values.ToText unless a subclass writes it itself.
 */
using System.Text;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A value written in the formula.
	/// </summary>
	public abstract class ConstantExpression : Expression
	{
		protected ConstantExpression(object value)
		{
			Value = value;
		}

		public object Value { get; private set; }

		public override object Evaluate(EvaluationContext context)
		{
			return Value;
		}

		internal override void AppendText(StringBuilder builder, Cell cell)
		{
			builder.Append(Values.ToText(Value));
		}
	}
}
