namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// The passes run after all records are read, in this order; each value indexes an action
	/// list, so there are at most 8.
	/// </summary>
	internal enum ActionType
	{
		Sheet,
		DefinedName,
		ResolveExternalName,
		ResolveName,
		SharedFormula,
		Formulas,
		View,
		ConditionalFormatting,
	}
}
