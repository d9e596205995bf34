using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A reference to a range of cells.
	/// </summary>
	public abstract class RangeReference
	{
		public abstract Worksheet Worksheet { get; }

		/// <summary>
		/// The range referred to from a formula in the given cell.
		/// </summary>
		public abstract Range GetRange(Cell context);

		public Range Range { get { return GetRange(null); } }

		internal abstract string GetText(Cell context);

		public string Label { get { return GetText(null); } }

		/// <summary>
		/// The reference to the same shape so far away.
		/// </summary>
		public abstract RangeReference Offset(CellRelativeAddress offset);
	}
}
