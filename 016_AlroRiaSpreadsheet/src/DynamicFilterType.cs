namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// A filter whose criterion depends on the data or the date; the values are those of the BIFF AutoFilter12 record.
	/// </summary>
	public enum DynamicFilterType
	{
		None = 0,
		AboveAverage = 1,
		BelowAverage = 2,
	}
}
