/*
 * Reads and writes a List12 record: an FrtHeader, a 16-bit item type, a 32-bit list id and one
 * type-specific payload. On read, the type selects which List12RecordItem subclass parses the
 * rest; on write, the item's own Type property supplies the tag.
 */
using System;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class List12Record : BiffRecord
    {
        uint idList;
        internal List12RecordItem rgb;

        /// <summary>
        /// 0x873 is 2167, the value that both ReadContent and WriteContent assert.
        /// </summary>
        FrtHeader frtHeader = new FrtHeader { _rt = 0x873 };

        public List12Record(List12RecordItem item, int id)
        {
            this.rgb = item;
            idList = (uint)id;
        }

        public List12Record()
        {
        }

        internal override BiffRecordType RecordType => BiffRecordType.List12;

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            // The start position is kept so the final assert can check that the bytes consumed
            // equal the record length.
            long headerStart = context.Reader.BaseStream.Position;
            frtHeader = new FrtHeader();
            frtHeader.Read(context.Reader);
            Contract.Assert(frtHeader._rt == 2167);
            List12RecordItemType type = (List12RecordItemType)context.ReadUInt16();
            idList = context.ReadUInt32();
            switch (type)
            {
                case List12RecordItemType.List12BlockLevel:
                    rgb = new List12BlockLevel();
                    break;
                case List12RecordItemType.List12DisplayName:
                    rgb = new List12DisplayName();
                    break;
                case List12RecordItemType.List12TableStyleClientInfo:
                    rgb = new List12TableStyleClientInfo();
                    break;
                // Any type outside the three handled item kinds stops reading with
                // NotSupportedException.
                default:
                    throw new NotSupportedException();
            }
            rgb.Read(context.Reader);
            long end = context.Reader.BaseStream.Position;
            Contract.Assert(end - headerStart == length);
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            frtHeader.Write(context);
            Contract.Assert(frtHeader._rt == 2167);
            // rgb must be set, either by the constructor that takes an item or by ReadContent.
            context.Write((ushort)rgb.Type);
            context.Write(idList);
            rgb.Write(context.Writer);
        }
    }
}
