namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Whether the workbook windows are protected; they are not.
	/// </summary>
	internal class WindowProtectRecord : UInt16Record
	{
		public WindowProtectRecord()
			: base(0)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.WinProtect; }
		}
	}
}
