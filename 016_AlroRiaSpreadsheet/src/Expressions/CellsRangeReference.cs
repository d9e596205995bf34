namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A reference to a rectangle given by corner cells.
	/// </summary>
	public abstract class CellsRangeReference : RangeReference
	{
		public abstract CellReference TopLeft { get; }
		public abstract CellReference BottomRight { get; }
	}
}
