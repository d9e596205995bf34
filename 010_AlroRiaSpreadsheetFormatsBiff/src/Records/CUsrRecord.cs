/*
 * Ties the CUsr record type to UnhandledRecord, adding no logic.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class CUsrRecord : UnhandledRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CUsr; }
		}
	}
}
