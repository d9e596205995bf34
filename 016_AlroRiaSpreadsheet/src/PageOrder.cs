namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The order in which the pages of a sheet larger than one page are printed.
	/// </summary>
	public enum PageOrder
	{
		DownThenOver,
		OverThenDown,
	}
}
