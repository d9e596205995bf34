namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A row or a column of a worksheet.
	/// </summary>
	public abstract class Dimension
	{
		private readonly Worksheet _worksheet;
		private readonly int _index;

		internal Dimension(Worksheet worksheet, int index)
		{
			_worksheet = worksheet;
			_index = index;
		}

		public Worksheet Worksheet { get { return _worksheet; } }

		/// <summary>
		/// Zero-based index.
		/// </summary>
		public int Index { get { return _index; } }

		/// <summary>
		/// "5" for the fifth row, "E" for the fifth column.
		/// </summary>
		public abstract string Label { get; }

		public override string ToString()
		{
			return Label;
		}
	}
}
