using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Which groups of properties an XF sets apart from its parent style (the fAtr bits).
	/// </summary>
	[Flags]
	internal enum FormatUsedAttributes
	{
		None = 0,
		NumberFormat = 0x01,
		Font = 0x02,
		Alignment = 0x04,
		Border = 0x08,
		Pattern = 0x10,
		Protection = 0x20,
	}
}
