/*
 * Two corner cell references joined by a colon: the first is treated as top-left and the last as
 * bottom-right, offsetting moves both, and the range spans their resolved addresses.
 */
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A reference written first:last, e.g. A1:$B$3.
	/// </summary>
	public class MultiCellsRangeReference : CellsRangeReference
	{
		public MultiCellsRangeReference(CellReference first, CellReference last)
		{
			First = first;
			Last = last;
		}

		public CellReference First { get; private set; }
		public CellReference Last { get; private set; }

		public override CellReference TopLeft { get { return First; } }
		public override CellReference BottomRight { get { return Last; } }

		public override RangeReference Offset(CellRelativeAddress offset)
		{
			return new MultiCellsRangeReference(First.Offset(offset), Last.Offset(offset));
		}

		public override Worksheet Worksheet { get { return First.Worksheet; } }

		public override Range GetRange(Cell context)
		{
			// Both corners resolve for the same cell, and only their addresses are kept, placed on
			// the first corner's sheet.
			return CellsRange.Create(Worksheet, new RangeAddress(First.GetCell(context).Address, Last.GetCell(context).Address));
		}

		internal override string GetText(Cell context)
		{
			// Each corner writes its own text, so A1:$B$3 keeps its mixed form.
			return First.GetText(context) + ":" + Last.GetText(context);
		}
	}
}
