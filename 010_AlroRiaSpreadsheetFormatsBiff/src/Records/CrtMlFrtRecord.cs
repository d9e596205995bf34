/*
 * Ties the CrtMlFrt record type to UnhandledRecord, adding no logic.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class CrtMlFrtRecord : UnhandledRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CrtMlFrt; }
		}
	}
}
