using System.Collections.Generic;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A range of a worksheet used as a table: a header row, data rows and maybe a totals row, one
	/// column per column of the range, and its style.
	/// </summary>
	public class Table
	{
		private readonly List<TableColumn> _columns = new List<TableColumn>();

		public Table(Range range)
		{
			Range = range;
			for (int i = 0; i < range.ColumnSpan; i++)
				_columns.Add(new TableColumn(this, i) { Name = "Column" + (i + 1) });
		}

		public int Id { get; set; }
		public string Name { get; set; }
		public string Comment { get; set; }
		public Range Range { get; private set; }
		public IList<TableColumn> Columns { get { return _columns; } }
		public TableStyle Style { get; set; }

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
