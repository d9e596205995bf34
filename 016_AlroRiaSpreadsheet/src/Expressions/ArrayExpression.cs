/*
 * Holds an array constant as a list of rows, evaluates it into a rectangular ArrayValue, and
 * writes it back as text with ";" between rows and "," between elements.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// An array constant such as {1,2;3,4}, given row by row.
	/// </summary>
	public class ArrayExpression : Expression
	{
		private readonly List<List<Expression>> _rows;

		public ArrayExpression(IEnumerable<IEnumerable<Expression>> rows)
		{
			// Each row is copied into its own list, so later changes to the given sequences do not
			// reach this expression.
			_rows = rows.Select(r => r.ToList()).ToList();
		}

		protected override IEnumerable<Expression> Children
		{
			get { return _rows.SelectMany(r => r); }
		}

		/// <summary>
		/// Rows shorter than the first are padded with #N/A.
		/// </summary>
		public override object Evaluate(EvaluationContext context)
		{
			// The width is that of the longest row, so {1,2;3} gives a 2-by-2 array whose element
			// [1,1] is #N/A.
			int columns = _rows.Max(r => r.Count);
			var values = new object[_rows.Count, columns];
			for (int i = 0; i < _rows.Count; i++)
				for (int j = 0; j < columns; j++)
					values[i, j] = j < _rows[i].Count ? _rows[i][j].Evaluate(context) : Errors.NaError;
			return new ArrayValue(values);
		}

		internal override void AppendText(StringBuilder builder, Cell cell)
		{
			builder.Append('{');
			for (int i = 0; i < _rows.Count; i++)
			{
				if (i > 0)
					builder.Append(';');
				for (int j = 0; j < _rows[i].Count; j++)
				{
					if (j > 0)
						builder.Append(',');
					_rows[i][j].AppendText(builder, cell);
				}
			}
			builder.Append('}');
		}
	}
}
