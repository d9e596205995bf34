using System.Text;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A name used in a formula. The workbook defines no names yet, so it computes as #NAME?.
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
			return Errors.NameError;
		}

		internal override void AppendText(StringBuilder builder, Cell cell)
		{
			builder.Append(Name);
		}
	}
}
