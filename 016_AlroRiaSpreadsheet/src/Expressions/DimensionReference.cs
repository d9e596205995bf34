using AlroRia.Spreadsheet.Extensibility;

namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A reference to a row (T is Row) or a column (T is Column) of a formula; IsAbsolute is the
	/// "$" that keeps it fixed when the formula is copied.
	/// </summary>
	public abstract class DimensionReference<T, TOther>
		where T : Dimension
		where TOther : Dimension
	{
		protected DimensionReference(bool isAbsolute)
		{
			IsAbsolute = isAbsolute;
		}

		public bool IsAbsolute { get; private set; }

		public abstract Worksheet Worksheet { get; }

		/// <summary>
		/// The row or column referred to from a formula in the given cell (null when the
		/// reference does not depend on its cell).
		/// </summary>
		public abstract T GetDimension(Cell context);

		/// <summary>
		/// The row or column referred to, from no particular cell.
		/// </summary>
		public T Anchor { get { return GetDimension(null); } }

		public string Label { get { return GetText(null); } }

		/// <summary>
		/// The reference to the row or column so far away, absolute or not as this one.
		/// </summary>
		public abstract DimensionReference<T, TOther> OffsetDim(CellRelativeAddress offset);

		internal string GetText(Cell context)
		{
			return (IsAbsolute ? "$" : "") + GetDimension(context).Label;
		}
	}
}
