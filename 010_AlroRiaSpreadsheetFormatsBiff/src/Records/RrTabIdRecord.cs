/*
 * Holds a list of 16-bit sheet tab ids. Reading splits the payload into two-byte ids. Writing
 * emits 1 through the sheet count when a workbook is present, and otherwise the ids read earlier.
 */
using System.Diagnostics.Contracts;
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class RrTabIdRecord : BiffRecord
    {
        ushort[] tabIds;
        protected override void ReadContent(BiffReaderContext context, int length)
        {
            // Each id is two bytes, so an odd length fails the assertion.
            Contract.Assert(length%2 == 0);
            tabIds = new ushort[length/2];
            for (int i = 0; i < tabIds.Length; i++)
                tabIds[i] = context.ReadUInt16();
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.RRTabId; }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            if (context.Workbook != null)
            {
                // Ids are numbered from 1; three sheets write 1, 2, 3.
                for (ushort i = 1; i <= context.Workbook.Sheets.Count; i++)
                    context.WriteUInt16(i);
            }
            else
            {
                foreach (ushort id in tabIds)
                    context.Write(id);
            }
        }
    }
}
