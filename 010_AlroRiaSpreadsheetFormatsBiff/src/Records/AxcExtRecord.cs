/*
 * Keeps the AxcExt record as raw bytes through UnhandledRecord, writing them back unchanged.
 */
using AlroRia.Spreadsheet.Formats.Biff.Tokens;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class AxcExtRecord: UnhandledRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.AxcExt; }
		}

		public AxcExtRecord()
		{
		}

	}

}
