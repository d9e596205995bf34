/*
 * Stores a worksheet's used row and column bounds as a first index and a one-past-last index. The
 * bounds are either computed from the cells and tables or read from the record. Writing emits the
 * four bounds and a zero reserved word, 14 bytes in all.
 */
using System;
using System.Linq;
using AlroRia;
using AlroRia.Spreadsheet;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class DimensionsRecord : BiffRecord
    {
        UInt16 _colMac;
        UInt16 _colMic;
        UInt32 _rwMac;
        UInt32 _rwMic;

        public DimensionsRecord(Worksheet worksheet)
        {
            if (worksheet.Cells.NonVolatileCells.Count > 0)
            {
                CellsRange usedRange = (CellsRange)worksheet.UsedRange;
                this._rwMic = (UInt32)usedRange.Row;
                // Mac values are one past the last index: a used range at row 2 spanning 3 rows
                // gives rwMic 2 and rwMac 5.
                this._rwMac = (UInt32)usedRange.Row + (UInt32)usedRange.RowSpan;
                this._colMic = (UInt16)usedRange.Column;
                this._colMac = (UInt16)((UInt32)usedRange.Column + (UInt32)usedRange.ColumnSpan);
            }

            // With no cells and no tables, all four bounds stay zero.
            if (worksheet.Tables.Count > 0)
            {
                // With no cells, the mins start at their type maximum and the macs at zero, so the
                // Min and Max calls take the table bounds alone.
                if (worksheet.Cells.NonVolatileCells.Count == 0)
                {
                    this._rwMic = UInt32.MaxValue;
                    this._rwMac = 0;
                    this._colMic = UInt16.MaxValue;
                    this._colMac = 0;
                }

                this._rwMic = Math.Min(this._rwMic, (uint)worksheet.Tables.Min(t => t.Range.TopLeftCell.Row.Index));
                this._rwMac = Math.Max(this._rwMac, (uint)worksheet.Tables.Max(t => t.Range.Row + t.Range.RowSpan));
                this._colMic = Math.Min(this._colMic, (ushort)worksheet.Tables.Min(t => t.Range.Column));
                this._colMac = Math.Max(this._colMac, (ushort)worksheet.Tables.Max(t => t.Range.Column + t.Range.ColumnSpan));
            }
        }

        /// <summary>
        /// Leaves all bounds zero until ReadContent fills them.
        /// </summary>
        public DimensionsRecord()
        {
        }

        internal override BiffRecordType RecordType
        {
            get
            {
                return BiffRecordType.Dimensions;
            }
        }

        protected override void ReadContent(BiffReaderContext context, int length)
        {
            this._rwMic = context.ReadUInt32();
            this._rwMac = context.ReadUInt32();
            this._colMic = context.ReadUInt16();
            this._colMac = context.ReadUInt16();
            context.ReadUInt16(); //reserved
        }

        internal override void WriteContent(BiffWriterWorkbookContext context)
        {
            context.WriteUInt32(this._rwMic);
            context.WriteUInt32(this._rwMac);
            context.WriteUInt16(this._colMic);
            context.WriteUInt16(this._colMac);
            context.WriteUInt16(0);
        }
    }
}
