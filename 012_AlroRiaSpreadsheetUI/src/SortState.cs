using System.Collections.ObjectModel;

namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// The custom sort of a range: its conditions, the first one deciding and each next one
	/// breaking the ties left by those before it. With SortByColumn the columns are reordered
	/// (left to right), else the rows.
	/// </summary>
	internal class SortState
	{
		public SortState(Range range)
		{
			Range = range;
			SortConditions = new ObservableCollection<SortCondition>();
		}

		public Range Range { get; private set; }

		public ObservableCollection<SortCondition> SortConditions { get; private set; }

		public bool SortByColumn { get; set; }

		public int Compare(PartialRowOrColumnRange a, PartialRowOrColumnRange b)
		{
			foreach (var condition in SortConditions)
			{
				Cell x = a.Cells[condition.Index], y = b.Cells[condition.Index];
				int result = condition.Descending ? CellComparator.CompareCellsDown(x, y) : CellComparator.CompareCellsUp(x, y);
				if (result != 0)
					return result;
			}
			return 0;
		}
	}
}
