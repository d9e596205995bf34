using System.Collections.Generic;
using System.Linq;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A range of a worksheet used as a table: a header row, data rows and maybe a totals row, one
	/// column per column of the range, and its style.
	/// </summary>
	public class Table
	{
		private readonly List<TableColumn> _columns = new List<TableColumn>();
		// The range bound to its rows and columns, so that it moves and grows with them.
		private RangeReference _reference;
		private TableStyle _style;

		/// <summary>
		/// Each column is named after its header cell, "Column1", "Column2"... where that is
		/// empty.
		/// </summary>
		public Table(Range range)
		{
			Range = range;
			for (int i = 0; i < range.ColumnSpan; i++)
				_columns.Add(new TableColumn(this, i) { Name = range[0, i].IsEmpty ? "Column" + (i + 1) : range[0, i].Text });
		}

		public int Id { get; set; }
		public string Name { get; set; }
		public string Comment { get; set; }

		public Range Range
		{
			get { return _reference.GetRange(null); }
			internal set { _reference = value.ToReference(); }
		}

		public IList<TableColumn> Columns { get { return _columns; } }

		/// <summary>
		/// Setting it changes the fills, fonts and borders shown in the table.
		/// </summary>
		public TableStyle Style
		{
			get { return _style; }
			set
			{
				_style = value;
				Range.Worksheet.OnCellBordersOrBackgroundChanged();
			}
		}

		/// <summary>
		/// How its style lays over its range: over the header row, the totals row when shown, and
		/// the stripes and first and last columns as the table's options say.
		/// </summary>
		public TableLayoutInfo LayoutInfo
		{
			get
			{
				return new TableLayoutInfo(_style, Range.Address, RowStripesVisible, ColumnStripesVisible, 1, TotalsRowVisible ? 1 : 0,
					FirstColumnVisible, LastColumnVisible);
			}
		}

		/// <summary>
		/// How the table is shared with the server: published to other users, read only, and which
		/// changes its rows accept.
		/// </summary>
		public bool IsPublic { get; set; }
		public bool IsReadOnly { get; set; }
		public bool AllowsUpdate { get; set; } = true;
		public bool AllowsDelete { get; set; } = true;
		public bool AllowsInsert { get; set; } = true;

		/// <summary>
		/// Whether the table is kept in the workbook only.
		/// </summary>
		public bool IsLocal { get { return !IsPublic; } }

		public SimpleRange SimpleRange { get { return (SimpleRange)Range.GetSimpleRanges().First(); } }

		/// <summary>
		/// The rows of data, below the header row; null for a table of a header row alone.
		/// </summary>
		public Range RangeWithoutHeader
		{
			get
			{
				RangeAddress a = Range.Address;
				if (a.RowSpan == 1)
					return null;
				return CellsRange.Create(Range.Worksheet, new RangeAddress(new CellAddress(a.TopLeft.Row + 1, a.TopLeft.Column), a.BottomRight));
			}
		}

		public bool TotalsRowVisible { get; set; }
		public bool FirstColumnVisible { get; set; }
		public bool LastColumnVisible { get; set; }
		public bool RowStripesVisible { get; set; } = true;
		public bool ColumnStripesVisible { get; set; }

		public DifferentialStyleRecord HeaderRowDifferentialStyleRecord { get; set; }
		public DifferentialStyleRecord HeaderRowBorderDataDifferentialStyleRecord { get; set; }
		public DifferentialStyleRecord DataDifferentialStyleRecord { get; set; }
		public DifferentialStyleRecord TableBorderDataDifferentialStyleRecord { get; set; }
		public DifferentialStyleRecord TotalsRowDataDifferentialStyleRecord { get; set; }
		public DifferentialStyleRecord TotalsRowBorderDataDifferentialStyleRecord { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
