/*
 * Tags the MarginRecord layout as the LeftMargin record type; all reading and writing is
 * inherited.
 */
using IO=System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class LeftMarginRecord : MarginRecord
    {
        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.LeftMargin;
            }
        }
    }
}
