namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// How objects show: all of them.
	/// </summary>
	internal class HideObjRecord : UInt16Record
	{
		public HideObjRecord()
			: base(0)
		{
		}

		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.HideObj; }
		}
	}
}
