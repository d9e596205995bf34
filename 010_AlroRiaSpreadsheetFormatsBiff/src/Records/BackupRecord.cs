namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Whether a backup is made on saving; it is not.
	/// </summary>
	internal class BackupRecord : UInt16Record
	{
		public BackupRecord()
			: base(0)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Backup; }
		}
	}
}
