/*
 * Ties the CrtLayout12 record type to UnhandledRecord, adding no logic.
 */
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class CrtLayout12Record : UnhandledRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CrtLayout12; }
		}
	}
}
