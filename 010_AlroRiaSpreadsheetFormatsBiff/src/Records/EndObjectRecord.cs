/*
 * Gives the EndObject record type, leaving all other handling to UnhandledRecord.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class EndObjectRecord : UnhandledRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.EndObject; }
		}
	}
}
