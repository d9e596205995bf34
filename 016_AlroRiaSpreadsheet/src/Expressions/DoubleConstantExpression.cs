using System.Text;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A number, kept with the text it was written as.
	/// </summary>
	public class DoubleConstantExpression : ConstantExpression
	{
		private readonly string _text;

		public DoubleConstantExpression(string text, double value)
			: base(value)
		{
			_text = text;
		}

		internal override void AppendText(StringBuilder builder, Cell cell)
		{
			builder.Append(_text);
		}
	}
}
