/*
 * Ties the CrtMlFrtContinue record type to UnhandledRecord, adding no logic.
 */
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
	class CrtMlFrtContinueRecord : UnhandledRecord
	{
		internal override BiffRecordType RecordType
		{
			get { return BiffRecordType.CrtMlFrtContinue; }
		}
	}
}
