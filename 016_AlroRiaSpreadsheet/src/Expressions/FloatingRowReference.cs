namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A reference given by number: an absolute one is the row of that index, a relative one the
	/// row that many rows away from the formula's cell (negative offsets go up).
	/// </summary>
	public class FloatingRowReference : RowReference
	{
		private readonly Worksheet _worksheet;

		public FloatingRowReference(Worksheet worksheet, int offset, bool isAbsolute)
			: base(isAbsolute)
		{
			_worksheet = worksheet;
			Offset = offset;
		}

		public int Offset { get; private set; }

		public override Worksheet Worksheet { get { return _worksheet; } }

		public override Row GetDimension(Cell context)
		{
			if (IsAbsolute || context == null)
				return _worksheet.Rows[Offset];
			return _worksheet.Rows[context.Address.Row + Offset];
		}
	}
}
