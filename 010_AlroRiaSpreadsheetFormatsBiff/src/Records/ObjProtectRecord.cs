namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Whether the objects of a protected worksheet are protected; they are.
	/// </summary>
	internal class ObjProtectRecord : UInt16Record
	{
		public ObjProtectRecord()
			: base(1)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.ObjProtect; }
		}
	}
}
