using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The filter buttons of a range whose first row is a header, and the criteria of its columns.
	/// </summary>
	public class AutoFilter
	{
		private readonly ObservableCollection<FilterColumn> _columns = new ObservableCollection<FilterColumn>();

		/// <summary>
		/// One filter column, without a criterion, for each column of the range.
		/// </summary>
		public AutoFilter(Range range)
		{
			Range = range;
			foreach (Column column in range.GetColumns())
				_columns.Add(new FilterColumn(this, column));
		}

		public Range Range { get; private set; }
		public ObservableCollection<FilterColumn> Columns { get { return _columns; } }

		/// <summary>
		/// Puts the filter on the range where its rows and columns moved: each of its columns takes
		/// back its filter column among those given, or a new one without criterion.
		/// </summary>
		internal AutoFilter MoveTo(Range range, IList<FilterColumn> columns)
		{
			Range = range;
			_columns.Clear();
			foreach (Column column in range.GetColumns())
				_columns.Add(columns.FirstOrDefault(c => c.Column == column) ?? new FilterColumn(this, column));
			return this;
		}

		/// <summary>
		/// Shows the rows below the header whose cells meet the criteria of every column, and hides
		/// the others.
		/// </summary>
		public void Apply()
		{
			Worksheet worksheet = Range.Worksheet;
			RangeAddress a = Range.Address;
			using (worksheet.Workbook.CreateUndoScope("Filter"))
				for (int row = a.TopLeft.Row + 1; row <= a.BottomRight.Row; row++)
					worksheet.Rows[row].IsVisible = _columns.All(c => c.Filter == null || c.Filter.Matches(GetValue(worksheet, row, c.Column.Index)));
		}

		/// <summary>
		/// Takes the criteria off every column and shows the rows again.
		/// </summary>
		public void Clear()
		{
			foreach (FilterColumn column in _columns)
				column.Filter = null;
			Apply();
		}

		private static object GetValue(Worksheet worksheet, int row, int column)
		{
			Cell cell = worksheet.GetNonVolatileCell(row, column);
			return cell == null ? null : cell.Value;
		}
	}
}
