namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Where text sits across a cell; General puts numbers right and text left.
	/// </summary>
	public enum HorizontalCellAlignment
	{
		General,
		Left,
		Center,
		Right,
		Fill,
		Justify,
		CenterContinuous,
		Distributed,
	}
}
