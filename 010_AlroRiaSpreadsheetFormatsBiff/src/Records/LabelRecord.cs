/*
 * Reads and writes a Label cell record as a 6-byte cell header (row, column, ixfe) followed by an
 * XLUnicodeString, in the same order in both directions.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class LabelRecord : BiffRecord
    {
        private struct CellStructure
        {
            ushort row;
            ushort column;
            ushort ixfe;

            public void Read(BinaryReader reader)
            {
                row = reader.ReadUInt16();
                column = reader.ReadUInt16();
                ixfe = reader.ReadUInt16();
            }

            public void Write(BinaryWriter writer)
            {
                writer.Write(row);
                writer.Write(column);
                writer.Write(ixfe);
            }
        }
        CellStructure _cell;
        XLUnicodeString st;

        /// <summary>
        /// The length argument goes unused; the string's own encoding decides how many bytes are
        /// consumed.
        /// </summary>
        protected override void ReadContent(BiffReaderContext context, int length)
        {
            _cell = new CellStructure();
            _cell.Read(context.Reader);
            st = new XLUnicodeString();
            st.Read(context.Reader);
        }

        internal override BiffRecordType RecordType
        {
            get { return BiffRecordType.Label; }
        }

        /// <summary>
        /// Both fields must already be set by ReadContent, since nothing else here assigns them.
        /// </summary>
        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            _cell.Write(context.Writer);
            st.Write(context.Writer);
        }
    }
}
