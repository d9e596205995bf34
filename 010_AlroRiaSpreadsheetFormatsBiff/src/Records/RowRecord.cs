/*
 * Converts a worksheet row to and from the binary row record. The constructor takes index, column
 * extent, height and outline state from a Row. WriteContent packs them as three 16-bit values, an
 * encoded height, two reserved words and a 32-bit flag word, and ReadContent unpacks the same
 * layout. The Flags property serves both writing and the round-trip assertion at the end of
 * reading. Apply pushes the decoded values onto the worksheet row and its outline grouping.
 */
using System;
using System.Linq;
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class RowRecord : WorksheetLevelRecord
    {
        ushort _index;
        /// <summary>
        /// First used column; with _colMac, which is one past the last used column. A row with
        /// cells in columns 2 and 5 gets 2 and 6.
        /// </summary>
        ushort _colMic;
        ushort _colMac;
        /// <summary>
        /// Row height in the units of Row.Height; stays null when a read height word has bit 15
        /// set.
        /// </summary>
        double? _height;
        ushort _reserved1;
        ushort _unused1;
        byte _outlineLevel;
        bool _fCollapsed;
        bool _isHidden;
        bool _fUnsynced;
        bool _fGhostDirty;
        uint reserved3;
        /// <summary>
        /// Formatting id, set only when bit 7 of the read flags is set; otherwise the same bits go
        /// to _dummyXfId so they are written back unchanged.
        /// </summary>
        int? _xfId;
        int _dummyXfId;
        bool _fExAsc;
        bool _fExDes;
        bool _fPhonetic;
        bool _unused2;

        public RowRecord(Row row)
        {
            _index = (ushort)row.Index;
            if (row.CellCount > 0)
            {
                _colMic = (ushort)row.GetCells().Min(c => c.Column.Index);
                _colMac = (ushort)(row.GetCells().Max(c => c.Column.Index) + 1);
            }
            // Tables whose row range reaches this row widen the column extent, so the record also
            // covers table columns.
            var tables = row.Worksheet.Tables.Where(t => t.Range.Row <= row.Index + 1 && !((t.Range.Row + t.Range.RowSpan - 1) < row.Index)).ToList();
            if (tables.Count > 0)
            {
                // With no cells the extent is reset to an empty interval (max, 0), so the Min and
                // Max below take the table bounds alone.
                if (row.CellCount == 0)
                {
                    _colMic = UInt16.MaxValue;
                    _colMac = 0;
                }
                _colMic = Math.Min(_colMic, (ushort)tables.Min(t => t.Range.Column));
                // A table ends at column plus span, which keeps _colMac one past the last column.
                _colMac = Math.Max(_colMac, (ushort)tables.Max(t => t.Range.Column + t.Range.ColumnSpan));
            }
            // An explicit height marks the row unsynced (bit 6); otherwise the worksheet default
            // height is stored.
            if (row.Height.HasValue)
            {
                _height = row.Height ?? 20.0;
                _fUnsynced = true;
            }
            else
            {
                _height = row.Worksheet.DefaultRowHeight;
            }
            _fCollapsed = row.IsCollapsed;
            _isHidden = row.IsHidden;
            _outlineLevel = (byte)row.OutlineLevel;
        }

        public RowRecord() { }

        public int Index { get { return _index; } }
        public double? Height { get { return _height; } }

        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.Row;
            }
        }

        /// <summary>
        /// Builds the 32-bit flag word: outline level in the low bits, then bits 4 to 7 for
        /// collapsed, hidden, unsynced and ghost-dirty. The formatting id sits from bit 16 and the
        /// remaining flags in bits 28 to 31. reserved3 seeds the word so bits read from a file
        /// survive a rewrite.
        /// </summary>
        private UInt32 Flags
        {
            get
            {
                uint value = reserved3;
                value |= _outlineLevel;
                if (_fCollapsed) // 00000010
                {
                    value |= (1u << 4);
                }
                if (_isHidden) // 00000020 
                {
                    value |= (1u << 5);
                }
                if (_fUnsynced) // 00000040
                {
                    value |= (1u << 6);
                }
                if (_fGhostDirty) //00000080
                {
                    value |= (1u << 7);
                }
                // A present formatting id also sets bit 7 and is shifted up from bit 16; for
                // example, id 15 adds 0xF0000.
                if (_xfId.HasValue) //00000080
                {
                    value |= (1u << 7);
                    value |= (uint)(_xfId.Value << 16);
                }
                else
                {
                    value |= (uint)(_dummyXfId << 16);
                }
                if (_fExAsc)
                {
                    value |= (1u << 28);
                }
                if (_fExDes)
                {
                    value |= (1u << 29);
                }
                if (_fPhonetic)
                {
                    value |= (1u << 30);
                }
                if (_unused2)
                {
                    value |= (1u << 31);
                }
                return value;
            }
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.Write(_index);
            context.Write(_colMic);
            context.Write(_colMac);
            // Bit 15 marks an absent height. Otherwise the height is scaled by 20 * 3 / 4, so 20.0
            // becomes 300.
            ushort height = (ushort)(_height == null ? (1 << 15) : 0);
            if (_height != null)
            {
                height |= (ushort)((_height ?? 0) * 20 * 3 / 4);
            }
            context.Write(height);
            context.Write(_reserved1);
            context.Write(_unused1);
            context.Write(Flags);
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            _index = context.ReadUInt16();
            _colMic = context.ReadUInt16();
            _colMac = context.ReadUInt16();
            ushort height = context.ReadUInt16();
            var unsyncedHeight = height & (1 << 15);
            // A clear bit 15 means a stored height; the low 15 bits are scaled back by /20/3*4, so
            // 300 gives 20.0.
            if (unsyncedHeight == 0)
                _height = (height & ((1 << 15) - 1)) / 20.0 / 3 * 4;
            _reserved1 = context.ReadUInt16();
            _unused1 = context.ReadUInt16();
            var rowflags = context.ReadUInt32();
            // Only the low three bits are taken as the outline level.
            _outlineLevel = (byte)(rowflags & 0x7);
            _fCollapsed = ((rowflags & (1u << 4)) != 0);
            _isHidden = ((rowflags & (1u << 5)) != 0);
            _fUnsynced = ((rowflags & (1u << 6)) != 0);
            _fGhostDirty = ((rowflags & (1u << 7)) != 0);
            // Keeps bits 8 to 15 so Flags can reproduce them.
            reserved3 = rowflags & 0xFF00;
            // Bit 7 decides whether bits 16 to 27 become a formatting id or are only carried
            // along.
            var fParentExtended = ((rowflags & (1u << 7)) != 0);
            if (fParentExtended)
                _xfId = (int)(rowflags & 0x0FFF0000) >> 16;
            else
            {
                _dummyXfId = (int)(rowflags & 0x0FFF0000) >> 16;
            }
            _fExAsc = ((rowflags & (1u << 28)) != 0);
            _fExDes = ((rowflags & (1u << 29)) != 0);
            _fPhonetic = ((rowflags & (1u << 30)) != 0);
            _unused2 = ((rowflags & (1u << 31)) != 0);
            // Re-encoding the decoded fields must give back the word just read.
            System.Diagnostics.Contracts.Contract.Assert(this.Flags == rowflags);
        }

        internal override void Apply(BiffReaderWorksheetContext context)
        {
            // The row is looked up by the decoded index, and the column extent is passed to
            // AdviseMinMax. A null height leaves the row's height untouched.
            Row row = context.Worksheet.Rows[this.Index];
            row.AdviseMinMax(_colMic, _colMac);
            if (Height != null)
                row.Height = this.Height;
            row.IsVisible = !_isHidden;
            if (_xfId != null)
                row.SetFormattingRecord(context.WorkbookContext.GetCellFormattingRecord(_xfId.Value));
            if (context.DefaultRowHeight != Height)
                row.Height = this.Height;
            // Outline level, visibility and collapse state go to the row group stack, which builds
            // the outline groups.
            context.RowGroupStack.ApplyOutlineLevel(row, row, _outlineLevel, !_isHidden, _fCollapsed);
        }
    }
}
