namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Where text sits up and down a cell; Middle is another name of Center.
	/// </summary>
	public enum VerticalCellAlignment
	{
		Top,
		Center,
		Bottom,
		Justify,
		Distributed,
		Middle = Center,
	}
}
