using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Extensibility;
using AlroRia.Spreadsheet.Internals;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Cells of a worksheet made of one or more rectangular areas.
	/// </summary>
	public abstract class Range : IRange
	{
		public abstract Worksheet Worksheet { get; }

		/// <summary>
		/// The rectangle of the range; for several areas, that of the first.
		/// </summary>
		public abstract RangeAddress Address { get; }

		/// <summary>
		/// The single-area ranges this range is made of.
		/// </summary>
		public abstract IEnumerable<SimpleRange> GetSimpleRanges();

		/// <summary>
		/// A reference to these cells that stays on them (absolute).
		/// </summary>
		public abstract RangeReference ToReference();

		public Cell TopLeftCell { get { return Worksheet[Address.TopLeft]; } }
		public Cell FirstCell { get { return TopLeftCell; } }
		public Cell BottomRight { get { return Worksheet[Address.BottomRight]; } }
		public int RowSpan { get { return Address.RowSpan; } }

		/// <summary>
		/// The zero-based row and column of the top-left cell.
		/// </summary>
		public int Row { get { return Address.TopLeft.Row; } }
		public int Column { get { return Address.TopLeft.Column; } }

		/// <summary>
		/// The range of the address; with allowFullRanges, an address of whole rows or whole
		/// columns gives a full row or column range.
		/// </summary>
		public static SimpleRange Create(Worksheet worksheet, RangeAddress address, bool allowFullRanges)
		{
			if (allowFullRanges && address.TopLeft.Column == 0 && address.BottomRight.Column == CellAddress.MaxColumnIndex)
				return new FullRowRange(worksheet.Rows[address.TopLeft.Row], worksheet.Rows[address.BottomRight.Row]);
			if (allowFullRanges && address.TopLeft.Row == 0 && address.BottomRight.Row == CellAddress.MaxRowIndex)
				return new FullColumnRange(worksheet.Columns[address.TopLeft.Column], worksheet.Columns[address.BottomRight.Column]);
			return CellsRange.Create(worksheet, address);
		}
		public int ColumnSpan { get { return Address.ColumnSpan; } }

		/// <summary>
		/// The A1 text of the areas, comma separated: "A1:B2,D4".
		/// </summary>
		public virtual string Label
		{
			get { return string.Join(",", GetSimpleRanges().Select(r => r.Address.Label).ToArray()); }
		}

		/// <summary>
		/// The label preceded by the sheet name: "Sheet1!A1:B2".
		/// </summary>
		public string FullLabel
		{
			get { return ReferenceText.QuoteSheetName(Worksheet.Name) + "!" + Label; }
		}

		/// <summary>
		/// The cell at a zero-based offset from the top-left cell; offsets may point outside.
		/// </summary>
		public Cell this[int row, int column]
		{
			get { return Worksheet[Address.TopLeft.Row + row, Address.TopLeft.Column + column]; }
		}

		public bool Contains(Cell cell)
		{
			return cell.Worksheet == Worksheet && ContainsAddress(cell.Address);
		}

		public bool ContainsAddress(CellAddress address)
		{
			return GetSimpleRanges().Any(r => r.Address.Contains(address));
		}

		public IEnumerable<Cell> GetAllCells()
		{
			foreach (SimpleRange range in GetSimpleRanges())
			{
				RangeAddress a = range.Address;
				for (int row = a.TopLeft.Row; row <= a.BottomRight.Row; row++)
					for (int column = a.TopLeft.Column; column <= a.BottomRight.Column; column++)
						yield return Worksheet[row, column];
			}
		}

		/// <summary>
		/// The cells holding a value or a formula, area by area, each by row then column.
		/// </summary>
		public IEnumerable<Cell> GetNonEmptyCells()
		{
			return GetSimpleRanges().SelectMany(r => Worksheet.Cells.GetNonEmptyCells(r.Address));
		}

		/// <summary>
		/// Enters a formula calling the function (SUM by default in the callers) on the numbers
		/// next to the range. For one cell: the block of numbers right above it, or else right to
		/// its left; nothing is entered when there is neither. For several cells, column by column
		/// where the column holds numbers: into its last cell when that one is empty, summing the
		/// cells above it in the range, otherwise into the cell just below the range.
		/// </summary>
		public void AutoSum(string functionName)
		{
			RangeAddress a = Address;
			if (a.RowSpan == 1 && a.ColumnSpan == 1)
			{
				Cell cell = TopLeftCell;
				RangeAddress? block = FindNumberBlock(cell, -1, 0) ?? FindNumberBlock(cell, 0, -1);
				if (block.HasValue)
					cell.Formula = "=" + functionName + "(" + block.Value.Label + ")";
				return;
			}
			for (int column = a.TopLeft.Column; column <= a.BottomRight.Column; column++)
			{
				int numbers = 0;
				for (int row = a.TopLeft.Row; row <= a.BottomRight.Row; row++)
					if (IsNumber(Worksheet.Cells.GetNonVolatileCell(new CellAddress(row, column))))
						numbers++;
				if (numbers == 0)
					continue;
				Cell last = Worksheet[a.BottomRight.Row, column];
				if (last.IsEmpty)
					last.Formula = "=" + functionName + "(" + new RangeAddress(new CellAddress(a.TopLeft.Row, column), new CellAddress(a.BottomRight.Row - 1, column)).Label + ")";
				else
					Worksheet[a.BottomRight.Row + 1, column].Formula = "=" + functionName + "(" + new RangeAddress(new CellAddress(a.TopLeft.Row, column), last.Address).Label + ")";
			}
		}

		private static bool IsNumber(Cell cell)
		{
			return cell != null && (cell.Value is double || cell.Value is System.DateTime);
		}

		/// <summary>
		/// The run of number cells starting next to the cell in the given direction.
		/// </summary>
		private static RangeAddress? FindNumberBlock(Cell cell, int rowStep, int columnStep)
		{
			CellAddress start = cell.Address + new CellRelativeAddress(rowStep, columnStep);
			CellAddress end = start;
			while (end.Row >= 0 && end.Column >= 0 && IsNumber(cell.Worksheet.Cells.GetNonVolatileCell(end)))
				end = end + new CellRelativeAddress(rowStep, columnStep);
			if (end == start)
				return null;
			return new RangeAddress(start, end + new CellRelativeAddress(-rowStep, -columnStep));
		}

		#region IRange

		ICell IRange.FirstCell { get { return FirstCell; } }
		ICell IRange.this[int row, int column] { get { return this[row, column]; } }
		IWorksheet IRange.Worksheet { get { return Worksheet; } }
		IEnumerable<ICell> IRange.GetNonEmptyCells() { return GetNonEmptyCells().Cast<ICell>(); }

		public int RowIndex { get { return Address.TopLeft.Row; } }
		public int ColumnIndex { get { return Address.TopLeft.Column; } }
		public int Areas { get { return GetSimpleRanges().Count(); } }

		public IRange GetArea(int areaIndex)
		{
			return GetSimpleRanges().ElementAt(areaIndex);
		}

		/// <summary>
		/// The zero-based row of the range, as wide as the range.
		/// </summary>
		public IRange GetRowRange(int index, RangeType type)
		{
			RangeAddress a = Address;
			return CellsRange.Create(Worksheet, new RangeAddress(new CellAddress(a.TopLeft.Row + index, a.TopLeft.Column), new CellAddress(a.TopLeft.Row + index, a.BottomRight.Column)));
		}

		/// <summary>
		/// The zero-based column of the range, as high as the range.
		/// </summary>
		public IRange GetColumnRange(int index, RangeType type)
		{
			RangeAddress a = Address;
			return CellsRange.Create(Worksheet, new RangeAddress(new CellAddress(a.TopLeft.Row, a.TopLeft.Column + index), new CellAddress(a.BottomRight.Row, a.TopLeft.Column + index)));
		}

		#endregion

		public override string ToString()
		{
			return FullLabel;
		}
	}
}
