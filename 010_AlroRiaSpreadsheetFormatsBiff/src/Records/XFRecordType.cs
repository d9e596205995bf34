namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Whether an XF record formats cells or defines a cell style.
	/// </summary>
	internal enum XFRecordType
	{
		Cell,
		Style,
	}
}
