/*
 * Reads and writes a record whose whole content is one 16-bit count. The value 0x0010 is written
 * when nothing has been read into this instance.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class BuiltInFnGroupCountRecord : BiffRecord
    {
        private ushort count = 0x0010;

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            count = context.ReadUInt16();
        }

        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.BuiltInFnGroupCount;
            }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.Write(count);
        }
    }
}
