namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// An outline group of rows.
	/// </summary>
	public class RowGroup : DimensionGroup
	{
		internal RowGroup(DimensionGroup parent, Row first, Row last)
			: base(parent, first, last)
		{
		}

		/// <summary>
		/// Makes the group of the rows from first to last inside the parent.
		/// </summary>
		public static RowGroup CreateColumnGroupWithLast(DimensionGroup parent, Row first, Row last)
		{
			return new RowGroup(parent, first, last);
		}
	}
}
