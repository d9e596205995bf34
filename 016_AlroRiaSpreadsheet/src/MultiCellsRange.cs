using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet
{
	public class MultiCellsRange : CellsRange
	{
		public MultiCellsRange(Worksheet worksheet, RangeAddress address)
			: base(worksheet, address)
		{
		}

		/// <summary>
		/// The rectangle between two cells of one worksheet, in any corner order.
		/// </summary>
		public MultiCellsRange(Cell first, Cell last)
			: base(first.Worksheet, new RangeAddress(first.Address, last.Address))
		{
		}

		public override RangeReference ToReference()
		{
			return new MultiCellsRangeReference(ToCellReference(TopLeftCell), ToCellReference(BottomRight));
		}
	}
}
