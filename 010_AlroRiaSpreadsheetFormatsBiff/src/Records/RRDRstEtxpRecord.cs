namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	/// <summary>
	/// The RRDRstEtxp record, kept as read and written back unchanged.
	/// </summary>
	internal class RRDRstEtxpRecord : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.RRDRstEtxp; }
		}
	}
}
