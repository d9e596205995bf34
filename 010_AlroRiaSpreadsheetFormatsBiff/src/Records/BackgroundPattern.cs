namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The fill pattern of an XF or a differential format [MS-XLS 2.5.133 FillPattern].
	/// </summary>
	internal enum BackgroundPattern : byte
	{
		None = 0x00,
		Solid = 0x01,
		Percent50 = 0x02,
		Percent65 = 0x03,
		Percent25 = 0x04,
		HorizontalStripe = 0x05,
		VerticalStripe = 0x06,
		ReverseDiagonalStripe = 0x07,
		DiagonalStripe = 0x08,
		DiagonalCrosshatch = 0x09,
		ThickDiagonalCrosshatch = 0x0A,
		Horizontal = 0x0B,
		Vertical = 0x0C,
		LightDownwardDiagonal = 0x0D,
		LightUpwardDiagonal = 0x0E,
		Angle = 0x0F,
		Percent60 = 0x10,
		Percent10 = 0x11,
		Percent05 = 0x12,
	}
}
