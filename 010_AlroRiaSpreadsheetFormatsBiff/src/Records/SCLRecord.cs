/*
 * Stores the sheet zoom as the fraction nscl/dscl, written and read as two 16-bit values, and
 * converts it to a percentage when applied.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class SCLRecord : WorksheetLevelRecord
    {
        public SCLRecord(int zoomScale)
        {
            nscl = (ushort)zoomScale;
            // With a denominator of 100, the numerator is the zoom percentage itself.
            dscl = 100;
        }

        public SCLRecord() { }

        ushort dscl;
        ushort nscl;

        internal override void Apply(BiffReaderWorksheetContext context)
        {
            // For example, nscl 3 and dscl 2 give 1.5, times 100 is 150; the cast truncates any
            // fraction.
            context.Worksheet.View.ZoomScale = (int)(((double)nscl / (double)dscl) * 100);
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.Scl; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.WriteUInt16(nscl);
            context.WriteUInt16(dscl);
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            nscl = context.ReadUInt16();
            dscl = context.ReadUInt16();
        }
    }
}
