using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// A cell location: a 16-bit row, then a column field whose low 14 bits are the column, bit 14
    /// a relative column and bit 15 a relative row [MS-XLS 2.5.198.86]. Relative offsets (RefN)
    /// are signed: the row as 16 bits, the column as the low 8 bits.
    /// </summary>
    internal struct RgceLocRel
    {
        private ushort _row;
        private ushort _column;
        private bool _isRelativeRow;
        private bool _isRelativeColumn;

        public RgceLocRel(ushort rowIndex, short columnIndex, bool isRelativeRow, bool isRelativeColumn)
        {
            _row = rowIndex;
            _column = (ushort)(columnIndex & 0x3FFF);
            _isRelativeRow = isRelativeRow;
            _isRelativeColumn = isRelativeColumn;
        }

        public ushort RowIndex { get { return _row; } }
        public int ColumnIndex { get { return _column; } }
        public bool IsRelativeRow { get { return _isRelativeRow; } }
        public bool IsRelativeColumn { get { return _isRelativeColumn; } }
        public bool IsAbsoluteRow { get { return !_isRelativeRow; } }

        /// <summary>
        /// The row as an offset: 65535 is -1.
        /// </summary>
        public int RowOffset { get { return (short)_row; } }

        /// <summary>
        /// The column as an offset, from its low byte: 255 is -1.
        /// </summary>
        public int ColumnOffset { get { return (sbyte)(_column & 0xFF); } }

        public void Read(BinaryReader reader)
        {
            _row = reader.ReadUInt16();
            ushort value = reader.ReadUInt16();
            _column = (ushort)(value & 0x3FFF);
            _isRelativeColumn = (value & 0x4000) != 0;
            _isRelativeRow = (value & 0x8000) != 0;
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(_row);
            ushort value = _column;
            if (_isRelativeColumn)
                value |= 0x4000;
            if (_isRelativeRow)
                value |= 0x8000;
            writer.Write(value);
        }
    }
}
