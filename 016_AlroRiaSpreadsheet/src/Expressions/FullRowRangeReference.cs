/*
 * Whole-row references such as 1:3: offsetting moves both end rows, and resolving against a cell
 * builds a full-row range between them.
 */
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.Expressions
{
	public class FullRowRangeReference : FullRangeReference<Row, Column>
	{
		public FullRowRangeReference(DimensionReference<Row, Column> first, DimensionReference<Row, Column> last)
			: base(first, last)
		{
		}

		public override RangeReference Offset(CellRelativeAddress offset)
		{
			return new FullRowRangeReference(First.OffsetDim(offset), Last.OffsetDim(offset));
		}

		public override Range GetRange(Cell context)
		{
			// Both ends resolve against the same cell.
			return new FullRowRange(First.GetDimension(context), Last.GetDimension(context));
		}
	}
}
