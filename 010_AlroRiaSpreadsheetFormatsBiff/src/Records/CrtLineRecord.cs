/*
 * Ties the CrtLine record type to UnhandledRecord, adding no logic.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class CrtLineRecord : UnhandledRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CrtLine; }
		}
	}
}
