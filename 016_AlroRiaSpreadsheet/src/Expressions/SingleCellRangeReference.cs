/*
 * Treats one cell reference as a range: it is both corners, offsetting moves it, the range holds
 * just its resolved cell, and text and sheet come from it.
 */
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.Expressions
{
	public class SingleCellRangeReference : CellsRangeReference
	{
		public SingleCellRangeReference(CellReference cellReference)
		{
			CellReference = cellReference;
		}

		public CellReference CellReference { get; private set; }

		public override CellReference TopLeft { get { return CellReference; } }
		public override CellReference BottomRight { get { return CellReference; } }

		public override RangeReference Offset(CellRelativeAddress offset)
		{
			return new SingleCellRangeReference(CellReference.Offset(offset));
		}

		public override Worksheet Worksheet { get { return CellReference.Worksheet; } }

		public override Range GetRange(Cell context)
		{
			// The cell the reference gives for this context becomes the range's only cell.
			return new SingleCellRange(CellReference.GetCell(context));
		}

		internal override string GetText(Cell context)
		{
			return CellReference.GetText(context);
		}
	}
}
