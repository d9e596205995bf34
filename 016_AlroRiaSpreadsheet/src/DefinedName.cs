using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Parsing;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A name standing for an expression in formulas; a name of a worksheet is known only on it.
	/// </summary>
	public class DefinedName
	{
		public DefinedName(string name)
		{
			Name = name;
		}

		/// <summary>
		/// A name of the workbook still to be named, as a dialog fills it.
		/// </summary>
		public DefinedName(Workbook workbook)
		{
			Workbook = workbook;
		}

		public Workbook Workbook { get; private set; }
		public string Name { get; set; }
		public Expression Expression { get; set; }

		/// <summary>
		/// The text of the expression, as in a formula without "="; null without expression. The
		/// text set is read on the worksheet of the name, or the active one.
		/// </summary>
		public string Formula
		{
			get { return Expression == null ? null : Expression.GetText((Cell)null); }
			set
			{
				Worksheet worksheet = Worksheet ?? Workbook.GetActiveWorksheet();
				Expression = string.IsNullOrEmpty(value) ? null : new GenericParser().Parse(value.TrimStart('='), worksheet);
			}
		}

		/// <summary>
		/// What the expression gives: a range for a reference; null without expression.
		/// </summary>
		public object Value
		{
			get
			{
				if (Expression == null)
					return null;
				Worksheet worksheet = Worksheet ?? (Workbook != null ? Workbook.GetActiveWorksheet() : null);
				var context = new EvaluationContext(worksheet, null);
				var reference = Expression as ReferenceExpression;
				return reference != null ? reference.GetRange(context) : Expression.Evaluate(context);
			}
		}

		/// <summary>
		/// The worksheet the name belongs to; null for a name of the workbook.
		/// </summary>
		public Worksheet Worksheet { get; set; }

		public bool IsHidden { get; set; }
		public string Comment { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
