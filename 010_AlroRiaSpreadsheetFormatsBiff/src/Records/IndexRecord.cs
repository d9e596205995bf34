/*
 * Models the Index record: the used row bounds plus one 32-bit offset per row group. When the
 * record is built from a worksheet, the offsets start as zeros, and writing stores their stream
 * positions in the context.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class IndexRecord : BiffRecord
    {
        uint rwMic, rwMac;
        uint ibXF;
        List<uint> rgibRw = new List<uint>();

        internal IndexRecord(Worksheet worksheet, List<WorksheetSequencer.RowGroup> rowGroups)
        {
            var used = worksheet.UsedRange;
            rwMic = (uint)used.Row;
            // rwMac is one past the last used row; a range starting at row 3 with 5 rows gives
            // rwMic 3 and rwMac 8.
            rwMac = (uint)(used.Row + used.RowSpan);
            rgibRw = new List<uint>(rowGroups.Select(r=>0U));
        }

        public IndexRecord()
        {
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            context.ReadUInt32(); // reserved
            rwMic = context.ReadUInt32();
            rwMac = context.ReadUInt32();
            ibXF = context.ReadUInt32();
            // The fixed part is four 32-bit fields (16 bytes) and the rest is offsets, so a length
            // of 28 yields 3 entries.
            int count = (length - 16) / 4;
            for (int i = 0; i < count; i++)
            {
                rgibRw.Add(context.ReadUInt32());
            }
        }

        internal override BiffRecordType RecordType => BiffRecordType.Index;

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.Write(0u);
            context.Write(rwMic);
            context.Write(rwMac);
            // The positions of ibXF and of the first row offset are saved in the context so later
            // code using it can locate them.
            context.DefColumnWidthInIndex = context.Position;
            context.Write(ibXF);
            context.DBCellPosition = context.Position;
            foreach (uint ibRw in rgibRw)
                context.Write(ibRw);
        }
    }
}
