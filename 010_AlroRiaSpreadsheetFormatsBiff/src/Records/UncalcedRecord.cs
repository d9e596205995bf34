/*
 * Reads and writes the Uncalced record as a single 16-bit value, kept as read so that writing
 * emits it back unchanged.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class UncalcedRecord : BiffRecord
    {
        ushort reserved1;


        protected override void ReadContent(BiffReaderContext context, int length)
        {
            // The length argument is not consulted; exactly two bytes are read.
            reserved1 = context.ReadUInt16();
        }

        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.Uncalced;
            }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.Write(reserved1);
        }
    }
}
