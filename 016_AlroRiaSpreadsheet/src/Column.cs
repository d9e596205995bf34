namespace AlroRia.Spreadsheet
{
	public sealed class Column : Dimension
	{
		internal Column(Worksheet worksheet, int index)
			: base(worksheet, index)
		{
		}

		/// <summary>
		/// The cell of this column in the given row.
		/// </summary>
		public Cell this[int row]
		{
			get { return Worksheet[row, Index]; }
		}

		public override string Label
		{
			get { return CellAddress.GetColumnLabel(Index); }
		}
	}
}
