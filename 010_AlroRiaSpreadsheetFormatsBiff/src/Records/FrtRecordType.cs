namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The record types repeated in the header of future records, which check them.
	/// </summary>
	internal enum FrtRecordType : ushort
	{
		ContinueFrt11 = 0x0875,
		ContinueFrt12 = 0x087F,
		CompressPictures = 0x089B,
	}
}
