/*
 * The footer form of HeaderOrFooterRecord; the base class does all reading and writing of the
 * text.
 */
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class FooterRecord : HeaderOrFooterRecord
    {
        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.Footer; }
        }
    }
}
