namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// How an edit ends: dropped, written as the cell's formula (or value), or written as an
	/// array formula over the selection.
	/// </summary>
	public enum CommitType
	{
		Cancel,
		Formula,
		ArrayFormula
	}
}
