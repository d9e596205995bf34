namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The criterion of a filter column.
	/// </summary>
	public abstract class Filter
	{
		/// <summary>
		/// Whether a row whose cell in the column holds the value (null for none) is kept; a
		/// criterion the engine does not evaluate keeps every row.
		/// </summary>
		public virtual bool Matches(object value)
		{
			return true;
		}
	}
}
