namespace AlroRia.Spreadsheet
{
	public sealed class Row : Dimension
	{
		internal Row(Worksheet worksheet, int index)
			: base(worksheet, index)
		{
		}

		/// <summary>
		/// The cell of this row in the given column.
		/// </summary>
		public Cell this[int column]
		{
			get { return Worksheet[Index, column]; }
		}

		public override string Label
		{
			get { return (Index + 1).ToString(); }
		}
	}
}
