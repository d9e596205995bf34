/*
 * Ties the ChartFrtInfo record type to UnhandledRecord, adding no logic.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class ChartFrtInfoRecord : UnhandledRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.ChartFrtInfo; }
		}
	}
}
