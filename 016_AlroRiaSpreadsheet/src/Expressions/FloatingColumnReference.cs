namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A reference given by number: an absolute one is the column of that index, a relative one the
	/// column that many columns away from the formula's cell (negative offsets go left).
	/// </summary>
	public class FloatingColumnReference : ColumnReference
	{
		private readonly Worksheet _worksheet;

		public FloatingColumnReference(Worksheet worksheet, int offset, bool isAbsolute)
			: base(isAbsolute)
		{
			_worksheet = worksheet;
			Offset = offset;
		}

		public int Offset { get; private set; }

		public override Worksheet Worksheet { get { return _worksheet; } }

		public override Column GetDimension(Cell context)
		{
			if (IsAbsolute || context == null)
				return _worksheet.Columns[Offset];
			return _worksheet.Columns[context.Address.Column + Offset];
		}
	}
}
