namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Whether the revision log is protected; it is not.
	/// </summary>
	internal class Prot4RevRecord : UInt16Record
	{
		public Prot4RevRecord()
			: base(0)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Prot4Rev; }
		}
	}
}
