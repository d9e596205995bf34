/*
 * Ties Compat12 to IgnoredBiffRecord, so its bytes pass through unchanged.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class Compat12Record : IgnoredBiffRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.Compat12; }
		}
	}
}
