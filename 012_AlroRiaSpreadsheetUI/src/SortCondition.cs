namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// One key of a SortState: the offset of the column (or row) in the sorted range, and the
	/// order.
	/// </summary>
	internal class SortCondition
	{
		public SortCondition(SortState sortState)
		{
		}

		public int Index { get; set; }

		public bool Descending { get; set; }
	}
}
