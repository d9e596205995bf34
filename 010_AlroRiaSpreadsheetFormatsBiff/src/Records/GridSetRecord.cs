namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Whether the gridline printing option was changed.
	/// </summary>
	internal class GridSetRecord : UInt16Record
	{
		public GridSetRecord()
			: base(1)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.GridSet; }
		}
	}
}
