/*
 * Reads and writes drop-down list data: a packed 16-bit option word, two 16-bit values, an
 * XLUnicodeString and a trailing byte.
 */
using IO=System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class LbsDropData
    {
        ushort _cLine;
        ushort _dxMin;
        bool _fFiltered;
        XLUnicodeString _str;
        bool _unused1;
        byte _unused3;
        byte _wStyle;
        public void Read(IO.BinaryReader reader)
        {
            // Bits 0-1 are wStyle, bit 2 is unused1 and bit 3 is fFiltered; 0x0B gives wStyle 3,
            // unused1 false and fFiltered true. Higher bits are not kept, and Write emits them as
            // zero.
            ushort sl = reader.ReadUInt16();
            _wStyle = (byte)(sl & 0x3);
            _unused1 = (sl & 0x04) != 0;
            _fFiltered = (sl & 0x08) != 0;

            _cLine = reader.ReadUInt16();
            _dxMin = reader.ReadUInt16();
            _str = new XLUnicodeString();
            _str.Read(reader);
            _unused3 = reader.ReadByte();
        }
        public void Write(IO.BinaryWriter writer)
        {
            ushort sl = _wStyle;
            if (_unused1)
                sl |= 0x04;
            if (_fFiltered)
                sl |= 0x08;

            writer.Write(sl);
            writer.Write(_cLine);
            writer.Write(_dxMin);
            _str.Write(writer);
            writer.Write(_unused3);
        }
    }
}
