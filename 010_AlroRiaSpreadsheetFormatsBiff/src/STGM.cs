using System;

namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// Access and sharing modes of structured storage (the STGM constants of ole32).
	/// </summary>
	[Flags]
	internal enum STGM
	{
		READ = 0x00000000,
		WRITE = 0x00000001,
		READWRITE = 0x00000002,
		SHARE_EXCLUSIVE = 0x00000010,
		SHARE_DENY_WRITE = 0x00000020,
		SHARE_DENY_READ = 0x00000030,
		SHARE_DENY_NONE = 0x00000040,
		CREATE = 0x00001000,
		TRANSACTED = 0x00010000,
		CONVERT = 0x00020000,
		PRIORITY = 0x00040000,
		DIRECT_SWMR = 0x00400000,
		DELETEONRELEASE = 0x04000000,
	}
}
