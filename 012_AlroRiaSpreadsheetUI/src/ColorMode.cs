namespace AlroRia.Spreadsheet.UI
{
	/// <summary>
	/// How cells are painted: in their own colours, as selected cells, or in black and white for
	/// printing.
	/// </summary>
	public enum ColorMode
	{
		Normal,
		Selected,
		BlackAndWhite
	}
}
