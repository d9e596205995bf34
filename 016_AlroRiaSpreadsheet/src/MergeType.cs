namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// How a clicked row or column joins the selection: it replaces it, is added to it or is taken
	/// out of it.
	/// </summary>
	public enum MergeType
	{
		None,
		Add,
		Subtract,
	}
}
