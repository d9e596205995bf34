using System;
using System.Linq;
using System.Text;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A name used in a formula: it computes as the expression of the defined name, a name of
	/// the formula's worksheet before one of the workbook; #NAME? when none is defined.
	/// </summary>
	public class NameExpression : Expression
	{
		public NameExpression(Workbook workbook, string name)
		{
			Workbook = workbook;
			Name = name;
		}

		public Workbook Workbook { get; private set; }
		public string Name { get; private set; }

		public override object Evaluate(EvaluationContext context)
		{
			DefinedName name = GetDefinedName(context);
			return name != null ? name.Expression.Evaluate(context) : Errors.NameError;
		}

		/// <summary>
		/// The defined name the name stands for where the formula is; null when none is defined.
		/// </summary>
		internal DefinedName GetDefinedName(EvaluationContext context)
		{
			return Workbook.DefinedNames
				.Where(n => string.Equals(n.Name, Name, StringComparison.OrdinalIgnoreCase) && n.Expression != null && (n.Worksheet == null || n.Worksheet == context.Worksheet))
				.OrderBy(n => n.Worksheet == null).FirstOrDefault();
		}

		internal override void AppendText(StringBuilder builder, Cell cell)
		{
			builder.Append(Name);
		}
	}
}
