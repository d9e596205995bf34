namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The criterion of a filter column.
	/// </summary>
	public abstract class Filter
	{
	}
}
