/*
 * Holds a table's style options as four flag bits followed by a style name. The table constructor
 * builds them for writing, Read fills them from a stream, and the read-only properties each test
 * one bit.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The style of a table [MS-XLS 2.5.172]: which parts show stripes and emphasis, then the
    /// name of the table style.
    /// </summary>
    internal class List12TableStyleClientInfo : List12RecordItem
    {
        private ushort _flags;
        private XLUnicodeString _stListStyleName;

        public List12TableStyleClientInfo()
        {
        }

        public List12TableStyleClientInfo(Table table)
        {
            // Bit 0x01 is the first column, 0x02 the last column, 0x04 row stripes and 0x08 column
            // stripes; a table showing its first column and row stripes gives 0x01 | 0x04 = 0x05.
            _flags = (ushort)((table.FirstColumnVisible ? 0x01 : 0) | (table.LastColumnVisible ? 0x02 : 0)
                | (table.RowStripesVisible ? 0x04 : 0) | (table.ColumnStripesVisible ? 0x08 : 0));
            // With no style set, TableStyleMedium2 is used, so a name is always there to write.
            _stListStyleName = table.Style != null ? table.Style.Name : "TableStyleMedium2";
        }

        public bool FFirstColumn { get { return (_flags & 0x01) != 0; } }
        public bool FLastColumn { get { return (_flags & 0x02) != 0; } }
        public bool FRowStripes { get { return (_flags & 0x04) != 0; } }
        public bool FColumnStripes { get { return (_flags & 0x08) != 0; } }
        public string StListStyleName { get { return _stListStyleName; } }

        public override List12RecordItemType Type
        {
            get { return List12RecordItemType.List12TableStyleClientInfo; }
        }

        public override void Read(BinaryReader reader)
        {
            // The flags come first and then the name; Write keeps the same order.
            _flags = reader.ReadUInt16();
            _stListStyleName.Read(reader);
        }

        public override void Write(BinaryWriter writer)
        {
            writer.Write(_flags);
            _stListStyleName.Write(writer);
        }
    }
}
