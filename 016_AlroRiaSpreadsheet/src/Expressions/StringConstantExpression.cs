using System.Text;

namespace AlroRia.Spreadsheet.Expressions
{
	public class StringConstantExpression : ConstantExpression
	{
		public StringConstantExpression(string value)
			: base(value)
		{
		}

		public string StringValue
		{
			get { return (string)Value; }
		}

		/// <summary>
		/// Quoted, with inner quotes doubled: say "hi" gives "say ""hi""".
		/// </summary>
		internal override void AppendText(StringBuilder builder, Cell cell)
		{
			builder.Append('"').Append(((string)Value).Replace("\"", "\"\"")).Append('"');
		}
	}
}
