namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// Whether the scenarios of a protected worksheet are protected.
	/// </summary>
	internal class ScenarioProtectRecord : UInt16Record
	{
		public ScenarioProtectRecord()
			: base(0)
		{
		}

		public ScenarioProtectRecord(ushort value)
			: base(value)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.ScenarioProtect; }
		}
	}
}
