namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A column of an autofilter and its criterion.
	/// </summary>
	public class FilterColumn
	{
		public FilterColumn(AutoFilter autoFilter, Column column)
		{
			AutoFilter = autoFilter;
			Column = column;
		}

		public AutoFilter AutoFilter { get; private set; }
		public Column Column { get; private set; }
		public Filter Filter { get; set; }

		/// <summary>
		/// The cells of the column in the filtered range, header included.
		/// </summary>
		public Range Range
		{
			get
			{
				RangeAddress a = AutoFilter.Range.Address;
				return CellsRange.Create(Column.Worksheet, new RangeAddress(new CellAddress(a.TopLeft.Row, Column.Index), new CellAddress(a.BottomRight.Row, Column.Index)));
			}
		}

		/// <summary>
		/// The cells of the column below the header.
		/// </summary>
		public Range RangeWithoutHeader
		{
			get
			{
				RangeAddress a = AutoFilter.Range.Address;
				return CellsRange.Create(Column.Worksheet, new RangeAddress(new CellAddress(a.TopLeft.Row + 1, Column.Index), new CellAddress(a.BottomRight.Row, Column.Index)));
			}
		}
	}
}
