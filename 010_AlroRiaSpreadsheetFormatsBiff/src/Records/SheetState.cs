namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The visibility of a sheet in its BoundSheet8 record.
	/// </summary>
	internal enum SheetState : byte
	{
		Visible = 0,
		Hidden = 1,
		VeryHidden = 2,
	}
}
