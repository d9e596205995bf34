namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// What happens to an entry that a data validation rejects: refused, or accepted after a warning or a note.
	/// </summary>
	public enum DataValidationErrorStyle
	{
		Stop,
		Warning,
		Information,
	}
}
