/*
 * Ties the DataLabExt record type to UnhandledRecord, adding no logic.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class DataLabExtRecord : UnhandledRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.DataLabExt; }
		}
	}
}
