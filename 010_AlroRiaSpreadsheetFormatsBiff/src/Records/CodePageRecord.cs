/*
 * Stores one 16-bit code page value, read and written as is; a record built without reading writes
 * the default 1200.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class CodePageRecord : BiffRecord
    {
        ushort cv = 1200;
        protected override void ReadContent(BiffReaderContext context, int length)
        {
            cv = context.ReadUInt16();
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.CodePage; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.WriteUInt16(cv);
        }
    }
}
