/*
 * Represents a BIFF blank cell record, which has no value data of its own beyond what the base
 * cell record handles.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class BlankRecord : CellValueRecord
    {
        internal override BiffRecordType RecordType { get { return BiffRecordType.Blank; } }
        public BlankRecord(Cell cell, BiffWriterWorkbookContext context) : base(cell, context) { }
        public BlankRecord() { }

        /// <summary>
        /// A blank cell has no value, so this returns null whatever the context.
        /// </summary>
        protected override object GetValue(BiffReaderWorkbookContext context)
        {
            return null;
        }

        /// <summary>
        /// Reads no bytes and ignores length, because a blank record holds no value data.
        /// </summary>
        protected override void ReadValue(BinaryReader reader, int length)
        {
        }

        /// <summary>
        /// Writes no bytes, which matches ReadValue consuming none.
        /// </summary>
        protected override void WriteValue(BinaryWriter writer)
        {
        }
    }
}
