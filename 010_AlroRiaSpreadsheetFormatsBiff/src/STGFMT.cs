namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// Storage formats of StgCreateStorageEx; STORAGE is a compound file.
	/// </summary>
	internal enum STGFMT
	{
		STORAGE = 0,
		NATIVE = 1,
		FILE = 3,
		ANY = 4,
		DOCFILE = 5,
	}
}
