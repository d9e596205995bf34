/*
 * Declares the FrtFontList record type; everything else is inherited from UnhandledRecord.
 */
using AlroRia.Spreadsheet.Formats.Biff;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class FrtFontListRecord : UnhandledRecord
    {
        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.FrtFontList;
            }
        }
    }
}
