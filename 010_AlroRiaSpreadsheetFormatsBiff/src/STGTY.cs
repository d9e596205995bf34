namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// The kind of an element of a storage, as STATSTG.type gives it.
	/// </summary>
	internal enum STGTY
	{
		STGTY_STORAGE = 1,
		STGTY_STREAM = 2,
		STGTY_LOCKBYTES = 3,
		STGTY_PROPERTY = 4,
	}
}
