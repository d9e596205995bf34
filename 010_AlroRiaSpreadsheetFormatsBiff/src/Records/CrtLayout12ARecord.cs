/*
 * Ties the CrtLayout12A record type to UnhandledRecord, adding no logic of its own.
 */
using AlroRia.Spreadsheet;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class CrtLayout12ARecord : UnhandledRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CrtLayout12A; }
		}
	}
}
