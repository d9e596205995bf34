namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Starts the user interface records; holds the code page of the file, 1200 (UTF-16).
	/// </summary>
	internal class InterfaceHdrRecord : UInt16Record
	{
		public InterfaceHdrRecord()
			: base(0x04B0)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.InterfaceHdr; }
		}
	}
}
