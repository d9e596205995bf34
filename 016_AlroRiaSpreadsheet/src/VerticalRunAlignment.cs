namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// Superscript or subscript text.
	/// </summary>
	public enum VerticalRunAlignment
	{
		Baseline,
		Superscript,
		Subscript,
	}
}
