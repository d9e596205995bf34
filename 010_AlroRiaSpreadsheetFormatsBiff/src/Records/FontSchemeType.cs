namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Which theme font an XF uses, in its font scheme extension.
	/// </summary>
	internal enum FontSchemeType : byte
	{
		None = 0,
		Major = 1,
		Minor = 2,
	}
}
