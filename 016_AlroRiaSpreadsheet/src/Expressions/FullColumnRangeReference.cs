/*
 * Whole-column references such as A:C: offsetting moves both end columns, and resolving against a
 * cell builds a full-column range between them.
 */
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.Expressions
{
	public class FullColumnRangeReference : FullRangeReference<Column, Row>
	{
		public FullColumnRangeReference(DimensionReference<Column, Row> first, DimensionReference<Column, Row> last)
			: base(first, last)
		{
		}

		public override RangeReference Offset(CellRelativeAddress offset)
		{
			return new FullColumnRangeReference(First.OffsetDim(offset), Last.OffsetDim(offset));
		}

		public override Range GetRange(Cell context)
		{
			// Both ends resolve against the same cell.
			return new FullColumnRange(First.GetDimension(context), Last.GetDimension(context));
		}
	}
}
