namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A criterion computed from the data, such as above average.
	/// </summary>
	public class DynamicFilter : Filter
	{
		public DynamicFilterType Type { get; set; }
	}
}
