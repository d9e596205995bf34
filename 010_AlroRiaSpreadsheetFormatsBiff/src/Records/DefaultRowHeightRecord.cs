/*
 * Reads a flag word and a row height, applies the height to the worksheet context, and writes both
 * values back.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class DefaultRowHeightRecord : WorksheetLevelRecord
    {
        UInt16 miyRwOrHidden = 300;

        bool fUnsynced;
        bool fDyZero;
        bool fExAsc;
        bool fExDsc;

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            // Only bits 0 to 3 are kept, so any other bits come back as zero on write.
            UInt16 flags = context.ReadUInt16();

            fUnsynced = (flags & 0x01) != 0;
            fDyZero = (flags & 0x02) != 0;
            fExAsc = (flags & 0x04) != 0;
            fExDsc = (flags & 0x08) != 0;

            this.miyRwOrHidden = context.ReadUInt16();
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.DefaultRowHeight; }
        }

        internal override void Apply(BiffReaderWorksheetContext context)
        {
            // With fDyZero set, the context keeps its own default; otherwise the value is scaled
            // by 96/1440, so 300 gives 20.0.
            if (!fDyZero)
                context.DefaultRowHeight = this.miyRwOrHidden / 1440.0 * 96.0;
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            UInt16 flags = 0;
            if (fUnsynced) flags |= 0x01;
            if (fDyZero) flags |= 0x02;
            if (fExAsc) flags |= 0x04;
            if (fExDsc) flags |= 0x08;
            context.Writer.Write(flags);
            context.Writer.Write(this.miyRwOrHidden);
        }
    }
}
