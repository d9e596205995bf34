/*
 * Reads and writes the XCT record as a signed 16-bit ccrn followed by an unsigned 16-bit itab.
 * Both are kept as read, so writing reproduces them in the same order.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class XCTRecord : BiffRecord
    {
        Int16 ccrn;
        UInt16 itab;

        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.XCT;
            }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.Write(ccrn);
            context.Write(itab);
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            ccrn = context.ReadInt16();
            itab = context.ReadUInt16();
        }
    }
}
