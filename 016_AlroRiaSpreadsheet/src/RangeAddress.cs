using System;
using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A rectangle of cells; the corners are put in order, so any two opposite corners give the
	/// same address.
	/// </summary>
	public struct RangeAddress : IEquatable<RangeAddress>
	{
		private readonly CellAddress _topLeft;
		private readonly CellAddress _bottomRight;

		public RangeAddress(CellAddress first, CellAddress second)
		{
			_topLeft = new CellAddress(Math.Min(first.Row, second.Row), Math.Min(first.Column, second.Column));
			_bottomRight = new CellAddress(Math.Max(first.Row, second.Row), Math.Max(first.Column, second.Column));
		}

		public CellAddress TopLeft { get { return _topLeft; } }
		public CellAddress BottomRight { get { return _bottomRight; } }
		public int RowSpan { get { return _bottomRight.Row - _topLeft.Row + 1; } }
		public int ColumnSpan { get { return _bottomRight.Column - _topLeft.Column + 1; } }

		/// <summary>
		/// "B2:C5", or just "B2" for one cell.
		/// </summary>
		public string Label
		{
			get { return _topLeft == _bottomRight ? _topLeft.Label : _topLeft.Label + ":" + _bottomRight.Label; }
		}

		/// <summary>
		/// The cells of the address on the worksheet.
		/// </summary>
		public CellsRange ToRange(Worksheet worksheet)
		{
			return CellsRange.Create(worksheet, this);
		}

		/// <summary>
		/// Whether the range covers whole rows, or whole columns.
		/// </summary>
		public bool IsFullRow
		{
			get { return _topLeft.Column == 0 && _bottomRight.Column == CellAddress.MaxColumnIndex; }
		}

		public bool IsFullColumn
		{
			get { return _topLeft.Row == 0 && _bottomRight.Row == CellAddress.MaxRowIndex; }
		}

		/// <summary>
		/// From the top-left cell to the bottom-right one.
		/// </summary>
		public CellRelativeAddress Offset
		{
			get { return _bottomRight - _topLeft; }
		}

		public bool Intersects(RangeAddress other)
		{
			return _topLeft.Row <= other._bottomRight.Row && other._topLeft.Row <= _bottomRight.Row
				&& _topLeft.Column <= other._bottomRight.Column && other._topLeft.Column <= _bottomRight.Column;
		}

		public bool Contains(CellAddress address)
		{
			return address.Row >= _topLeft.Row && address.Row <= _bottomRight.Row
				&& address.Column >= _topLeft.Column && address.Column <= _bottomRight.Column;
		}

		public bool Equals(RangeAddress other)
		{
			return _topLeft == other._topLeft && _bottomRight == other._bottomRight;
		}

		public override bool Equals(object obj)
		{
			return obj is RangeAddress && Equals((RangeAddress)obj);
		}

		public override int GetHashCode()
		{
			return _topLeft.GetHashCode() * 31 + _bottomRight.GetHashCode();
		}

		public override string ToString()
		{
			return Label;
		}
	}
}
