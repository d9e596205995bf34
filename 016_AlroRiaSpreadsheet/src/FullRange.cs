namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Whole rows or whole columns.
	/// </summary>
	public abstract class FullRange : SimpleRange
	{
		private readonly Worksheet _worksheet;

		protected FullRange(Worksheet worksheet)
		{
			_worksheet = worksheet;
		}

		public override Worksheet Worksheet { get { return _worksheet; } }
	}
}
