/*
 * Binds the TopMargin record type to the shared MarginRecord handling.
 */
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class TopMarginRecord : MarginRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.TopMargin; }
        }
    }
}
