/*
 * Ties the DataLabExtContents record type to UnhandledRecord, adding no logic.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class DataLabExtContentsRecord : UnhandledRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.DataLabExtContents; }
		}
	}
}
