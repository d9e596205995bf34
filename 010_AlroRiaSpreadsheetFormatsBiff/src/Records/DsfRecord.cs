namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Whether the file holds a second, older workbook stream; it does not.
	/// </summary>
	internal class DsfRecord : UInt16Record
	{
		public DsfRecord()
			: base(0)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.DSF; }
		}
	}
}
