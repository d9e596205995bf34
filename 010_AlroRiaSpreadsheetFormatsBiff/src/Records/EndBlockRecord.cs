/*
 * Gives the EndBlock record type, leaving all other handling to UnhandledRecord.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class EndBlockRecord : UnhandledRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.EndBlock; }
		}
	}
}
