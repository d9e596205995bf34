namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The password hash of the revision log protection; none.
	/// </summary>
	internal class Prot4RevpassRecord : UInt16Record
	{
		public Prot4RevpassRecord()
			: base(0)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Prot4RevPass; }
		}
	}
}
