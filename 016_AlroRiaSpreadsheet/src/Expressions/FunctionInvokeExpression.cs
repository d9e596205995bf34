using System.Collections.Generic;
using System.Linq;
using System.Text;
using AlroRia.Spreadsheet.Functions;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A call of a function with its arguments, e.g. SUM(A1:A3,2).
	/// </summary>
	public class FunctionInvokeExpression : Expression
	{
		private readonly List<Expression> _arguments;

		public FunctionInvokeExpression(Function function, IEnumerable<Expression> arguments, SpreadsheetContext context)
		{
			Function = function;
			_arguments = arguments.ToList();
			Context = context;
		}

		public Function Function { get; private set; }
		public IList<Expression> Arguments { get { return _arguments.AsReadOnly(); } }
		public SpreadsheetContext Context { get; private set; }

		protected override IEnumerable<Expression> Children
		{
			get { return _arguments; }
		}

		/// <summary>
		/// Every argument is computed first, references left as references; a left-out argument
		/// is passed as Function.Missing.
		/// </summary>
		public override object Evaluate(EvaluationContext context)
		{
			object[] values = _arguments.Select(a => a is MissingExpression ? Function.Missing : a.Evaluate(context)).ToArray();
			return Function.Invoke(context, values);
		}

		internal override void AppendText(StringBuilder builder, Cell cell)
		{
			builder.Append(Function.Name).Append('(');
			for (int i = 0; i < _arguments.Count; i++)
			{
				if (i > 0)
					builder.Append(',');
				_arguments[i].AppendText(builder, cell);
			}
			builder.Append(')');
		}
	}
}
