namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// An outline group of columns.
	/// </summary>
	public class ColumnGroup : DimensionGroup
	{
		internal ColumnGroup(DimensionGroup parent, Column first, Column last)
			: base(parent, first, last)
		{
		}

		/// <summary>
		/// Makes the group of the columns from first to last inside the parent.
		/// </summary>
		public static ColumnGroup CreateColumnGroupWithLast(DimensionGroup parent, Column first, Column last)
		{
			return new ColumnGroup(parent, first, last);
		}
	}
}
