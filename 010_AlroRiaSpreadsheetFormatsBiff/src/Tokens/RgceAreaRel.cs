/*
 * Holds an area as two RgceLocRel corners. Each bound reads as either an offset or an index,
 * depending on that corner's relative flags. Reading takes four 16-bit fields and pairs each row
 * with its column field to make a corner. Writing emits the raw rows, then rebuilds the column
 * fields in the same order.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// An area whose relative parts are offsets from the formula's cell (AreaN): first and last
    /// rows, then first and last column fields [MS-XLS 2.5.198.79]. A relative row is a signed
    /// 16-bit offset and a relative column the signed low byte of its field.
    /// </summary>
    internal struct RgceAreaRel
    {
        private RgceLocRel _first;
        private RgceLocRel _last;

        public RgceAreaRel(RgceLocRel first, RgceLocRel last)
        {
            _first = first;
            _last = last;
        }

        /// <summary>
        /// A relative row reads as signed, so a stored 65535 gives -1; an absolute row reads from 0
        /// to 65535.
        /// </summary>
        public int FirstRowIndex { get { return _first.IsRelativeRow ? _first.RowOffset : _first.RowIndex; } }
        /// <summary>
        /// A relative column uses only the signed low byte, so a stored column of 0x00FF gives -1.
        /// </summary>
        public int FirstColumnIndex { get { return _first.IsRelativeColumn ? _first.ColumnOffset : _first.ColumnIndex; } }
        public bool IsFirstRowRelative { get { return _first.IsRelativeRow; } }
        public bool IsFirstColumnRelative { get { return _first.IsRelativeColumn; } }
        public int LastRowIndex { get { return _last.IsRelativeRow ? _last.RowOffset : _last.RowIndex; } }
        public int LastColumnIndex { get { return _last.IsRelativeColumn ? _last.ColumnOffset : _last.ColumnIndex; } }
        public bool IsLastRowRelative { get { return _last.IsRelativeRow; } }
        public bool IsLastColumnRelative { get { return _last.IsRelativeColumn; } }

        public void Read(BinaryReader reader)
        {
            ushort firstRow = reader.ReadUInt16();
            ushort lastRow = reader.ReadUInt16();
            ushort firstColumn = reader.ReadUInt16();
            ushort lastColumn = reader.ReadUInt16();
            // Both rows come before both column fields, so each corner pairs a row with the column
            // field read two fields after it.
            _first = Create(firstRow, firstColumn);
            _last = Create(lastRow, lastColumn);
        }

        private static RgceLocRel Create(ushort row, ushort column)
        {
            // The low 14 bits give the column, bit 15 the relative-row flag and bit 14 the
            // relative-column flag. For example, 0xC005 gives column 5 with both flags set.
            return new RgceLocRel(row, (short)(column & 0x3FFF), (column & 0x8000) != 0, (column & 0x4000) != 0);
        }

        public void Write(BinaryWriter writer)
        {
            // RowIndex is the raw 16-bit row, so a relative offset is written back exactly as it
            // was stored.
            writer.Write(_first.RowIndex);
            writer.Write(_last.RowIndex);
            writer.Write(Flags(_first));
            writer.Write(Flags(_last));
        }

        private static ushort Flags(RgceLocRel location)
        {
            // Rebuilds the field from the 14-bit column and the two flags, the reverse of Create.
            ushort value = (ushort)location.ColumnIndex;
            if (location.IsRelativeColumn)
                value |= 0x4000;
            if (location.IsRelativeRow)
                value |= 0x8000;
            return value;
        }
    }
}
