/*
 * Converts a drawing anchor on a worksheet to and from the sheet anchor record. The record stores
 * a top-left cell and a bottom-right cell, plus offsets inside those cells measured in 1/1024 of
 * the cell's width or height. FromAnchor picks the flags and cells from the kind of anchor: a
 * two-cell anchor sets neither flag, a one-cell anchor sets fSize, and an absolute anchor sets
 * both. ToAnchor reverses that choice from the flags and rebuilds offsets and sizes from the
 * worksheet's row and column offsets. Record bodies whose length is not 18 bytes are kept raw and
 * written back unchanged.
 */
using System;
using System.Windows;
using System.Diagnostics.Contracts;


namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    class OfficeArtClientAnchorSheet : OfficeArtRecord
    {
        /// <summary>
        /// Offsets are stored as fractions of the cell: in a column 64 wide, an offset of 16
        /// becomes 16 * 1024 / 64 = 256.
        /// </summary>
        const double widthFactor = 1024.0;
        const double heightFactor = 1024.0;

        public override RecType RecordType
        {
            get { return RecType.OfficeArtClientAnchorSheet; }
        }

        /// <summary>
        /// Each branch finds the start and end cells, then turns the distance from each cell's edge
        /// into 1/1024 units. Values are narrowed by plain casts to ushort and short, and any other
        /// anchor type throws NotSupportedException.
        /// </summary>
        public static OfficeArtClientAnchorSheet FromAnchor(Drawing.Anchor anchor)
        {
            if (anchor is Drawing.TwoCellAnchor)
            {
                var realAnchor = (Drawing.TwoCellAnchor)anchor;
                Worksheet worksheet = realAnchor.Worksheet;

                int top = realAnchor.Cell.Row;
                int left = realAnchor.Cell.Column;
                int bottom = realAnchor.SecondCell.Row;
                int right = realAnchor.SecondCell.Column;

                OfficeArtClientAnchorSheet rv;

                // The right offset is the anchor's right edge minus the right column's start. With
                // column 0 at 0, ColumnOffset 16 and width 100, the edge is at 116; if column 1
                // starts at 64 and is 64 wide, _dxR is (116 - 64) * 1024 / 64 = 832. Rows use the
                // same steps.
                rv = new OfficeArtClientAnchorSheet()
                {
                    _fMove = false,
                    _fSize = false,
                    _rwT = (ushort)top,
                    _rwB = (ushort)bottom,
                    _colL = (ushort)left,
                    _colR = (ushort)right,
                    _dxL = (short)(realAnchor.ColumnOffset * widthFactor / worksheet.Columns[realAnchor.Cell.Column].ActualWidth),
                    _dxR = (short)((worksheet.Columns[left].Offset + realAnchor.ColumnOffset + realAnchor.ActualWidth - worksheet.Columns[right].Offset) * widthFactor / worksheet.Columns[right].ActualWidth),
                    _dyT = (short)(realAnchor.RowOffset * heightFactor / worksheet.Rows[realAnchor.Cell.Row].ActualHeight),
                    _dyB = (short)((worksheet.Rows[top].Offset + realAnchor.RowOffset + realAnchor.ActualHeight - worksheet.Rows[bottom].Offset) * heightFactor / worksheet.Rows[bottom].ActualHeight),
                };

                return rv;
            }
            else if (anchor is Drawing.OneCellAnchor)
            {
                var realAnchor = (Drawing.OneCellAnchor)anchor;
                Worksheet worksheet = realAnchor.Worksheet;

                int top = realAnchor.Cell.Row;
                int left = realAnchor.Cell.Column;
                // A one-cell anchor has no second cell, so the bottom row and right column are the
                // ones that contain the far edge, found with GetIndexForOffset.
                int bottom = worksheet.Rows.GetIndexForOffset(worksheet.Rows[realAnchor.Cell.Row].Offset + realAnchor.RowOffset + realAnchor.ActualHeight);
                int right = worksheet.Columns.GetIndexForOffset(worksheet.Columns[realAnchor.Cell.Column].Offset + realAnchor.ColumnOffset + realAnchor.ActualWidth);

                OfficeArtClientAnchorSheet rv;


                rv = new OfficeArtClientAnchorSheet()
                {
                    _fMove = false,
                    _fSize = true,
                    _rwT = (ushort)realAnchor.Cell.Row,
                    _rwB = (ushort)bottom,
                    _colL = (ushort)realAnchor.Cell.Column,
                    _colR = (ushort)right,
                    _dxL = (short)(realAnchor.ColumnOffset * widthFactor / worksheet.Columns[realAnchor.Cell.Column].ActualWidth),
                    _dxR = (short)((worksheet.Columns[left].Offset + realAnchor.ColumnOffset + realAnchor.ActualWidth - worksheet.Columns[right].Offset) * widthFactor / worksheet.Columns[right].ActualWidth),
                    _dyT = (short)(realAnchor.RowOffset * heightFactor / worksheet.Rows[realAnchor.Cell.Row].ActualHeight),
                    _dyB = (short)((worksheet.Rows[top].Offset + realAnchor.RowOffset + realAnchor.ActualHeight - worksheet.Rows[bottom].Offset) * heightFactor / worksheet.Rows[bottom].ActualHeight),
                };
                
                return rv;
            }
            else if (anchor is Drawing.AbsoluteAnchor)
            {
                var realAnchor = (Drawing.AbsoluteAnchor)anchor;
                Worksheet worksheet = realAnchor.Worksheet;

                // Every cell index comes from the absolute position, and each offset is measured
                // from the start of that row or column instead of from an anchor cell.
                int top = worksheet.Rows.GetIndexForOffset(realAnchor.RowOffset);
                int left = worksheet.Columns.GetIndexForOffset(realAnchor.ColumnOffset);
                int bottom = worksheet.Rows.GetIndexForOffset(realAnchor.RowOffset + realAnchor.ActualHeight);
                int right = worksheet.Columns.GetIndexForOffset(realAnchor.ColumnOffset + realAnchor.ActualWidth);

                OfficeArtClientAnchorSheet rv;


                rv = new OfficeArtClientAnchorSheet()
                {
                    _fMove = true,
                    _fSize = true,
                    _rwB = (ushort)bottom,
                    _rwT = (ushort)top,
                    _colL = (ushort)left,
                    _colR = (ushort)right,
                    _dyT = (short)((realAnchor.RowOffset - worksheet.Rows[top].Offset) * heightFactor / worksheet.Rows[top].ActualHeight),
                    _dyB = (short)((realAnchor.RowOffset + realAnchor.ActualHeight - worksheet.Rows[bottom].Offset) * heightFactor / worksheet.Rows[bottom].ActualHeight),
                    _dxL = (short)((realAnchor.ColumnOffset - worksheet.Columns[left].Offset) * widthFactor / worksheet.Columns[left].ActualWidth),
                    _dxR = (short)((realAnchor.ColumnOffset + realAnchor.ActualWidth - worksheet.Columns[right].Offset) * widthFactor / worksheet.Columns[right].ActualWidth),
                };

                return rv;
            }
            else
                throw new NotSupportedException();
        }

        bool _fMove;
        bool _fSize;
        ushort _colL;
        short _dxL;
        ushort _rwT;
        short _dyT;
        ushort _colR;
        short _dxR;
        ushort _rwB;
        short _dyB;
        ushort _reserved;

        /// <summary>
        /// Packs the flags into the first word: fMove sets bit 0 and fSize sets bit 1, on top of
        /// the kept reserved bits. For example, fMove false and fSize true with no reserved bits
        /// gives 2.
        /// </summary>
        ushort Ae
        {
            get
            {
                ushort rv = _reserved;
                if (_fMove)
                    rv |= 1;
                if (_fSize)
                    rv |= 2;
                return rv;
            }
        }

        /// <summary>
        /// True when the left column is not to the right of the right column and the top row is not
        /// below the bottom row.
        /// </summary>
        private bool IsValid
        {
            get { return _colL <= _colR && _rwT <= _rwB; }
        }
        /// <summary>
        /// Holds a body whose length is not 18 bytes, so it can be written back byte for byte
        /// without being parsed.
        /// </summary>
        byte[] alternateRawData;

        protected override byte Version
        {
            get { return 0; }
        }

        protected override int ByteLength
        {
            get
            {
                if (alternateRawData != null)
                    return alternateRawData.Length;
                else
                    return 18;
            }
        }

        protected override void ReadNoHeader(OfficeArtReadContext context)
        {
            // An 18-byte body is one flags word plus eight two-byte cell and offset fields, 9 * 2
            // = 18; a body of any other length is kept raw.
            if (rhrecLen != 18)
                alternateRawData = context.ReadBytes((int)rhrecLen);
            else
            {
                ushort key = context.ReadUInt16();
                _fMove = (key & 0x0001) != 0;
                _fSize = (key & 0x0002) != 0;
                // Stores the bits the mask selects, which leaves out the two flag bits, so Ae can
                // rebuild the word. The assert checks that the rebuilt word equals the one read.
                _reserved = (ushort)(key & 0xFF1C);
                Contract.Assert(key == Ae);
                _colL = context.ReadUInt16();
                _dxL = context.ReadInt16();
                _rwT = context.ReadUInt16();
                _dyT = context.ReadInt16();
                _colR = context.ReadUInt16();
                _dxR = context.ReadInt16();
                _rwB = context.ReadUInt16();
                _dyB = context.ReadInt16();

                Contract.Assert(_colL <= _colR);
            }
        }

        protected override void WriteNoHeader(OfficeArtWriteContext context)
        {
            if (alternateRawData != null)
                context.Write(alternateRawData);
            else
            {
                Contract.Assert(_colL <= _colR);

                // Fields are written in the same order that ReadNoHeader reads them, so the
                // 18-byte layout reads back the same way.
                context.Write(Ae);
                context.Write(_colL);
                context.Write(_dxL);
                context.Write(_rwT);
                context.Write(_dyT);
                context.Write(_colR);
                context.Write(_dxR);
                context.Write(_rwB);
                context.Write(_dyB);
            }
        }

        /// <summary>
        /// Turns a stored 1/1024 fraction back into a distance: row height 20 and fraction 512 give
        /// 20 * 512 / 1024 = 10.
        /// </summary>
        private static double GetHeight(Row row, int fraction)
        {
            return row.ActualHeight * fraction / heightFactor;
        }

        static double GetWidth(Column row, int fraction)
        {
            return row.ActualWidth * fraction / widthFactor;
        }

        /// <summary>
        /// Only the flags decide which kind of anchor is built, matching the choice FromAnchor
        /// makes for each kind.
        /// </summary>
        public Drawing.Anchor ToAnchor(Worksheet worksheet)
        {
            Contract.Assert(_colL <= _colR);
            if (!_fMove)
            {
                if (!_fSize)
                {
                    //move and size with Anchor
                    var rv = new Drawing.TwoCellAnchor(worksheet);

                    rv.Cell = new CellAddress(_rwT, _colL);
                    rv.SecondCell = new CellAddress(_rwB, _colR);

                    rv.ColumnOffset = GetWidth(worksheet.Columns[_colL], _dxL);
                    rv.RowOffset = GetHeight(worksheet.Rows[_rwT], _dyT);
                    // The far corner is given as the offset inside the second cell, the
                    // counterpart of _dxR and _dyB.
                    rv.SetToOffset(new Point(
                        GetWidth(worksheet.Columns[_colR], _dxR),
                        GetHeight(worksheet.Rows[_rwB], _dyB)));

                    // Rebuilds a record from the new anchor and asserts that it matches this one,
                    // so the two conversions stay inverse to each other.
                    Contract.Assert(Equivalent2(FromAnchor(rv)));

                    return rv;
                }
                else
                {
                    //move but don't size with Anchor
                    var rv = new Drawing.OneCellAnchor(worksheet);

                    rv.Cell = new CellAddress(_rwT, _colL);
                    rv.ColumnOffset = GetWidth(worksheet.Columns[_colL], _dxL);
                    rv.RowOffset = GetHeight(worksheet.Rows[_rwT], _dyT);

                    // Width is the distance from the start corner to the far corner: (right column
                    // start + its offset) minus (left column start + its offset). For example, 64
                    // + 52 - (0 + 16) = 100. Height is found the same way with rows.
                    rv.Width = GetWidth(worksheet.Columns[_colR], _dxR) - GetWidth(worksheet.Columns[_colL], _dxL) + worksheet.Columns[_colR].Offset - worksheet.Columns[_colL].Offset;
                    rv.Height = GetHeight(worksheet.Rows[_rwB], _dyB) - GetHeight(worksheet.Rows[_rwT], _dyT) + worksheet.Rows[_rwB].Offset - worksheet.Rows[_rwT].Offset;

                    // The bottom row recomputed from the new size must equal the stored one,
                    // because FromAnchor finds it that way.
                    Contract.Assert(worksheet.Rows.GetIndexForOffset(worksheet.Rows[rv.Cell.Row].Offset + rv.RowOffset + rv.ActualHeight) == _rwB);

                    Contract.Assert(Equivalent2(FromAnchor(rv)));

                    return rv;
                }
            }
            else
            {
                //don't move or size with Anchor
                var rv = new Drawing.AbsoluteAnchor(worksheet);
                // The position is the start of the top-left cell plus the offset inside it, which
                // gives a distance from the sheet origin.
                rv.ColumnOffset = worksheet.Columns[_colL].Offset + GetWidth(worksheet.Columns[_colL], _dxL);
                rv.RowOffset = worksheet.Rows[_rwT].Offset + GetHeight(worksheet.Rows[_rwT], _dyT);
                ((Drawing.Anchor)rv).ActualWidth = GetWidth(worksheet.Columns[_colR], _dxR) - GetWidth(worksheet.Columns[_colL], _dxL) + worksheet.Columns[_colR].Offset - worksheet.Columns[_colL].Offset;
                ((Drawing.Anchor)rv).ActualHeight = GetHeight(worksheet.Rows[_rwB], _dyB) - GetHeight(worksheet.Rows[_rwT], _dyT) + worksheet.Rows[_rwB].Offset - worksheet.Rows[_rwT].Offset;
                var test = FromAnchor(rv);
                return rv;
            }
        }

        /// <summary>
        /// Compares every stored field except fSize, each exactly.
        /// </summary>
        private bool Equivalent(OfficeArtClientAnchorSheet other)
        {
            return other._fMove == _fMove
               && other._colL == _colL
               && other._colR == _colR
               && other._rwB == _rwB
               && other._rwT == _rwT
               && other._dxL == _dxL
               && other._dxR == _dxR
               && other._dyT == _dyT
               && other._dyB == _dyB;
        }

        /// <summary>
        /// Works like Equivalent but lets _dyT differ by one unit of rounding, and asserts the
        /// result before returning it.
        /// </summary>
        private bool Equivalent2(OfficeArtClientAnchorSheet other)
        {
            bool rv = other._fMove == _fMove
                && other._colL == _colL
                && other._colR == _colR
                && other._rwB == _rwB
                && other._rwT == _rwT
                && other._dxL == _dxL
                && other._dxR == _dxR
                && Math.Abs(other._dyT - _dyT) <= 1 //allow an off-by-one rounding difference
                && other._dyB == _dyB;
            Contract.Assert(rv);
            return rv;
        }
    }
}
