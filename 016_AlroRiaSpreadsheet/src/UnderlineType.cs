namespace AlroRia.Spreadsheet
{
	/// <summary>
	/// The underline of a font; the values are those of the BIFF font record.
	/// </summary>
	public enum UnderlineType
	{
		None = 0x00,
		Single = 0x01,
		Double = 0x02,
		SingleAccounting = 0x21,
		DoubleAccounting = 0x22,
	}
}
