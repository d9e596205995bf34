using System;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Formats the cells whose value compares with the formulas as the operator says.
	/// </summary>
	public class CellIsFormattingRule : StandardConditionalFormattingRule
	{
		public ConditionalFormattingOperator Operator { get; set; }

		/// <summary>
		/// Whether the cell's value compares with the formulas' values as the operator says (between
		/// the two in either order); an error on either side meets nothing.
		/// </summary>
		internal override bool Applies(Cell cell, ConditionalFormatting formatting)
		{
			object value = cell.Value, first = GetValue(FormulaObject1, cell, formatting);
			if (value is Error || first is Error)
				return false;
			int c = Values.Compare(value, first);
			switch (Operator)
			{
				case ConditionalFormattingOperator.EqualTo: return c == 0;
				case ConditionalFormattingOperator.NotEqualTo: return c != 0;
				case ConditionalFormattingOperator.GreaterThan: return c > 0;
				case ConditionalFormattingOperator.LessThan: return c < 0;
				case ConditionalFormattingOperator.GreaterThanOrEqualTo: return c >= 0;
				case ConditionalFormattingOperator.LessThanOrEqualTo: return c <= 0;
				case ConditionalFormattingOperator.Between:
				case ConditionalFormattingOperator.NotBetween:
					object second = GetValue(FormulaObject2, cell, formatting);
					if (second is Error)
						return false;
					return (Math.Sign(c) * Math.Sign(Values.Compare(value, second)) <= 0) == (Operator == ConditionalFormattingOperator.Between);
				default: return false;
			}
		}
	}
}
