using System;

namespace AlroRia.Spreadsheet.Formats.Biff
{
	/// <summary>
	/// The flags byte of a BIFF8 string: two-byte characters, phonetic data, formatting runs.
	/// </summary>
	[Flags]
	internal enum StringFlags : byte
	{
		None = 0x00,
		HighByte = 0x01,
		ExtSt = 0x04,
		RichSt = 0x08,
	}
}
