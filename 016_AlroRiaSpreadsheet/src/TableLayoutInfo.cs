using System;
using System.Linq;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// How a table style lays over a range: which of the style's parts covers each cell, given
	/// the header and total row counts and the stripe and first/last column options.
	/// </summary>
	public class TableLayoutInfo
	{
		private readonly TableStyle _style;
		private readonly RangeAddress _range;
		private readonly bool _showRowStripes, _showColumnStripes, _showFirstColumn, _showLastColumn;
		private readonly int _headerRowCount, _totalsRowCount;

		public TableLayoutInfo(TableStyle style, RangeAddress range, bool showRowStripes, bool showColumnStripes,
			int headerRowCount, int totalsRowCount, bool showFirstColumn, bool showLastColumn)
		{
			_style = style;
			_range = range;
			_showRowStripes = showRowStripes;
			_showColumnStripes = showColumnStripes;
			_headerRowCount = headerRowCount;
			_totalsRowCount = totalsRowCount;
			_showFirstColumn = showFirstColumn;
			_showLastColumn = showLastColumn;
		}

		/// <summary>
		/// The element of highest precedence that covers the cell and whose format passes the
		/// test; null when none does or the cell lies outside the range.
		/// </summary>
		public TableStyleElement GetElementFor(CellAddress cell, Func<DifferentialStyleRecord, bool> predicate)
		{
			if (_style == null || !_range.Contains(cell))
				return null;
			return _style.Elements
				.Where(e => e.StyleRecord != null && Covers(e.Type, cell) && predicate(e.StyleRecord))
				.OrderByDescending(e => e.Type)
				.FirstOrDefault();
		}

		private bool Covers(TableStyleElementType type, CellAddress cell)
		{
			int row = cell.Row - _range.TopLeft.Row, column = cell.Column - _range.TopLeft.Column;
			bool header = row < _headerRowCount;
			bool total = row >= _range.RowSpan - _totalsRowCount;
			bool body = !header && !total;
			bool first = _showFirstColumn && column == 0;
			bool last = _showLastColumn && column == _range.ColumnSpan - 1;
			switch (type)
			{
				case TableStyleElementType.WholeTable: return true;
				case TableStyleElementType.HeaderRow: return header;
				case TableStyleElementType.TotalRow: return total;
				case TableStyleElementType.FirstColumn: return first;
				case TableStyleElementType.LastColumn: return last;
				case TableStyleElementType.FirstRowStripe: return body && _showRowStripes && (row - _headerRowCount) % 2 == 0;
				case TableStyleElementType.SecondRowStripe: return body && _showRowStripes && (row - _headerRowCount) % 2 == 1;
				case TableStyleElementType.FirstColumnStripe: return body && _showColumnStripes && column % 2 == 0;
				case TableStyleElementType.SecondColumnStripe: return body && _showColumnStripes && column % 2 == 1;
				case TableStyleElementType.FirstHeaderCell: return header && first;
				case TableStyleElementType.LastHeaderCell: return header && last;
				case TableStyleElementType.FirstTotalCell: return total && first;
				case TableStyleElementType.LastTotalCell: return total && last;
				default: return false;
			}
		}
	}
}
