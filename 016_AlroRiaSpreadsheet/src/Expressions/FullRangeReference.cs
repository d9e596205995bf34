/*
 * Keeps the first and last row or column of a whole-row or whole-column reference; subclasses turn
 * them into ranges, while sheet and text come from here.
 */
namespace AlroRia.Spreadsheet.Expressions
{
	/// <summary>
	/// A reference to whole rows (1:3) or whole columns (A:C).
	/// </summary>
	public abstract class FullRangeReference<T, TOther> : RangeReference
		where T : Dimension
		where TOther : Dimension
	{
		protected FullRangeReference(DimensionReference<T, TOther> first, DimensionReference<T, TOther> last)
		{
			First = first;
			Last = last;
		}

		public DimensionReference<T, TOther> First { get; private set; }
		public DimensionReference<T, TOther> Last { get; private set; }

		public override Worksheet Worksheet { get { return First.Worksheet; } }

		internal override string GetText(Cell context)
		{
			// Each end writes its own $ prefix, e.g. $A:C.
			return First.GetText(context) + ":" + Last.GetText(context);
		}
	}
}
