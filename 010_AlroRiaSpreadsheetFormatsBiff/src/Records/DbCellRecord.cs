/*
 * Reads a row-block record as a 4-byte value plus a list of UInt16 offsets and writes them back as
 * read. Before writing, it patches a block length into a slot that the writer context tracks.
 */
using System;
using System.Collections.Generic;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class DbCellRecord : BiffRecord
    {
        private List<UInt16> rgdb = new List<ushort>();
        private UInt32 dbRtrw;
        protected override void ReadContent(BiffReaderContext context, int length)
        {
            dbRtrw = context.ReadUInt32();
            // The bytes after the first four hold two bytes per offset: length 10 gives 3 offsets,
            // and an odd length leaves its last byte unread.
            int offsetCount = (length - 4) / 2;
            for (int i = 0; i < offsetCount; i++)
                rgdb.Add(context.ReadUInt16());
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.DBCell; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            int dbLength = (int)context.Position - 2 - 2;
            // Each write fills the slot at DBCellPosition with the current position minus four,
            // then moves the slot on by 4 for the next record.
            if (context.DBCellPosition.HasValue)
            {
                using (context.CreateMovedContext(context.DBCellPosition.Value))
                {
                    context.WriteUInt32((UInt32)dbLength);
                }
                context.DBCellPosition += 4;
            }

            context.Writer.Write(dbRtrw);
            foreach (UInt16 size in rgdb)
            {
                context.Writer.Write(size);
            }
        }
    }
}
