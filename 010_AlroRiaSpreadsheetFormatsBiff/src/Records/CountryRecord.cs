/*
 * Stores two 16-bit country values, read and written in the same order; both default to 1 when the
 * record is written without having been read.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class CountryRecord : BiffRecord
    {
        ushort iCountryDef = 1;
        ushort iCountryWinIni = 1;
        protected override void ReadContent(BiffReaderContext context, int length)
        {
            iCountryDef = context.ReadUInt16();
            iCountryWinIni = context.ReadUInt16();
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.Country; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.Writer.Write(iCountryDef);
            context.Writer.Write(iCountryWinIni);
        }
    }
}
