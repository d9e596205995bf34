/*
 * A range of exactly one cell, its address running from that cell to itself; its reference names
 * the cell alone rather than a span.
 */
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet
{
	public class SingleCellRange : CellsRange
	{
		public SingleCellRange(Cell cell)
			: this(cell.Worksheet, cell.Address)
		{
		}

		public SingleCellRange(Worksheet worksheet, CellAddress address)
			: base(worksheet, new RangeAddress(address, address))
		{
		}

		public Cell Cell { get { return TopLeftCell; } }

		public override RangeReference ToReference()
		{
			return new SingleCellRangeReference(ToCellReference(Cell));
		}
	}
}
