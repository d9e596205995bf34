using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.Collections
{
	/// <summary>
	/// The cells of a worksheet. A cell is made the first time it is asked for and then kept, so
	/// the same address always gives the same cell.
	/// </summary>
	public class CellCollection
	{
		private readonly Worksheet _worksheet;
		private readonly Dictionary<CellAddress, Cell> _cells = new Dictionary<CellAddress, Cell>();

		internal CellCollection(Worksheet worksheet)
		{
			_worksheet = worksheet;
		}

		public Cell this[CellAddress address]
		{
			get
			{
				Cell cell;
				if (!_cells.TryGetValue(address, out cell))
					_cells.Add(address, cell = new Cell(_worksheet, address));
				return cell;
			}
		}

		/// <summary>
		/// Moves the cells of the block by the offset, replacing the cells where they arrive;
		/// the cells of the block moved out of the sheet are dropped.
		/// </summary>
		internal void Move(RangeAddress block, CellRelativeAddress offset)
		{
			var moved = _cells.Values.Where(c => block.Contains(c.Address)).ToList();
			foreach (Cell cell in moved)
				_cells.Remove(cell.Address);
			var target = new RangeAddress(block.TopLeft + offset, block.BottomRight + offset);
			foreach (Cell cell in _cells.Values.Where(c => target.Contains(c.Address)).ToList())
				Drop(cell);
			foreach (Cell cell in moved)
			{
				CellAddress address = cell.Address + offset;
				if (address.Row < 0 || address.Column < 0 || address.Row > CellAddress.MaxRowIndex || address.Column > CellAddress.MaxColumnIndex)
				{
					_worksheet.Workbook.SetFormulaCell(cell, false);
					continue;
				}
				cell.MoveTo(address);
				_cells[address] = cell;
			}
		}

		/// <summary>
		/// Puts a cell dropped by a deletion back at its address.
		/// </summary>
		internal void Restore(Cell cell)
		{
			_cells[cell.Address] = cell;
			_worksheet.Workbook.SetFormulaCell(cell, cell.Expression != null);
		}

		private void Drop(Cell cell)
		{
			_cells.Remove(cell.Address);
			_worksheet.Workbook.SetFormulaCell(cell, false);
		}

		/// <summary>
		/// The cells kept so far, whether or not they hold anything.
		/// </summary>
		public ICollection<Cell> NonVolatileCells
		{
			get { return _cells.Values; }
		}

		/// <summary>
		/// The kept cell at that address, or null, without making one.
		/// </summary>
		public Cell GetNonVolatileCell(CellAddress address)
		{
			Cell cell;
			_cells.TryGetValue(address, out cell);
			return cell;
		}

		/// <summary>
		/// Cells holding a value, a formula or a comment inside the address, by row and then column.
		/// </summary>
		internal IEnumerable<Cell> GetNonEmptyCells(RangeAddress address)
		{
			return _cells.Values.Where(c => (!c.IsEmpty || c.Comment != null) && address.Contains(c.Address))
				.OrderBy(c => c.Address.Row).ThenBy(c => c.Address.Column);
		}
	}
}
