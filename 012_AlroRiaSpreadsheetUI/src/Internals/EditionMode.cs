namespace AlroRia.Spreadsheet.UI.Internals
{
	/// <summary>
	/// Enter: typing replaced the cell and the arrow keys move to the next cell, committing it.
	/// Edit: the arrow keys move the caret inside the text (F2 toggles between the two).
	/// </summary>
	public enum EditionMode
	{
		Enter,
		Edit
	}
}
