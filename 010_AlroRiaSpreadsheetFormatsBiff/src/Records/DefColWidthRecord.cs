/*
 * Holds the default column width, 8 unless read, and writes it back as a UInt16, first patching an
 * index slot when one is set.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class DefColWidthRecord : BiffRecord
    {
        UInt16 cchdefColWidth = 8;

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            this.cchdefColWidth = context.ReadUInt16();
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.DefColWidth; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            // Zero means there is no slot; otherwise the position before this write, minus four,
            // is stored there as a UInt32.
            if (context.DefColumnWidthInIndex != 0)
            {
                long cpos = context.Position;
                using (context.CreateMovedContext(context.DefColumnWidthInIndex))
                {
                    context.Write((UInt32)(cpos - 4));
                }
            }

            context.Writer.Write(this.cchdefColWidth);
        }
    }
}
