/*
 * Converts BIFF formula range and cell addresses between their binary encoding and the
 * range-reference objects, and maps a range address onto a worksheet range. Reading and writing
 * share one layout for the default context: first row, last row, then a 16-bit column-and-flags
 * word for each corner. The flag helpers encode relative row and column as set bits, so a cleared
 * bit means absolute.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using AlroRia.Spreadsheet.Formats.Biff.Tokens;

namespace AlroRia.Spreadsheet.Formats.Biff
{
    internal static class AddressHelper
    {
        /// <summary>
        /// The context type decides the byte layout, and any type other than the two handled throws
        /// NotSupportedException.
        /// </summary>
        public static RangeReferenceAddress ReadRangeReferenceAddress16(FormulaReadContext context)
        {
            int firstRow;
            int lastRow;
            CellReferenceAddress first;
            CellReferenceAddress last;
            switch (context.Type)
            {
                case FormulaReadContextType.Default:
                    firstRow = context.ReadUInt16();
                    lastRow = context.ReadUInt16();
                    bool absoluteRow;
                    bool absoluteColumn;
                    int column;
                    // Both column words follow both rows, so the first corner's column is read
                    // only after the last row.
                    AddressHelper.ReadColumnAndFlags16(context.Reader, out column, out absoluteColumn, out absoluteRow);
                    first = new CellReferenceAddress(firstRow, column, absoluteRow, absoluteColumn);
                    AddressHelper.ReadColumnAndFlags16(context.Reader, out column, out absoluteColumn, out absoluteRow);
                    last = new CellReferenceAddress(lastRow, column, absoluteRow, absoluteColumn);
                    break;

                case FormulaReadContextType.ExternName:
                    {
                        // The external-name layout has a leading 16-bit value before the row pair,
                        // which is consumed to reach the rows but not kept in the address.
                        ushort leadingValue = context.ReadUInt16();
                        ushort row = context.ReadUInt16();
                        ushort endRow = context.ReadUInt16();
                        ushort index = context.ReadUInt16();
                        ushort endIndex = context.ReadUInt16();
                        // External-name corners are built with both absolute flags false, meaning
                        // relative.
                        first = new CellReferenceAddress(row, index, false, false);
                        last = new CellReferenceAddress(endRow, endIndex, false, false);
                        break;
                    }

                default:
                    throw new NotSupportedException();
            }
            return new RangeReferenceAddress(first, last);
        }

        /// <summary>
        /// Low 14 bits are the column and the top two bits are relative flags; for example 0xC005
        /// gives column 5 with both row and column relative, while 0x0005 gives column 5 with both
        /// absolute.
        /// </summary>
        public static void ReadColumnAndFlags16(BinaryReader reader, out int columnIndex, out bool absoluteColumn, out bool absoluteRow)
        {
            ushort value = reader.ReadUInt16();
            absoluteColumn = (value & 0x4000) == 0;
            absoluteRow = (value & 0x8000) == 0;
            ushort columnBits = (ushort)(value & 0x3fff);
            columnIndex = columnBits;
        }

        internal static Range ToRange(RangeAddress rangeAddress, Worksheet worksheet)
        {
            // A range whose two corners are equal is treated as one cell and wrapped in a
            // SingleCellRange.
            if (rangeAddress.TopLeft.Equals(rangeAddress.BottomRight))
            {
                return new SingleCellRange(worksheet[rangeAddress.TopLeft]);
            }
            return new MultiCellsRange(worksheet, rangeAddress);
        }

        /// <summary>
        /// Writes the same layout that ReadRangeReferenceAddress16 reads for the default context,
        /// so a value written here reads back unchanged; other context types throw.
        /// </summary>
        public static void WriteRangeReferenceAddress16(RangeReferenceAddress rangeAddress, FormulaWriteContext context)
        {
            switch (context.Type)
            {
                case FormulaReadContextType.Default:
                    context.Writer.Write((ushort)rangeAddress.First.Row);
                    context.Writer.Write((ushort)rangeAddress.Last.Row);
                    AddressHelper.WriteColumnAndFlags16((ushort)rangeAddress.First.Column, rangeAddress.First.AbsoluteRow, rangeAddress.First.AbsoluteColumn, context.Writer);
                    AddressHelper.WriteColumnAndFlags16((ushort)rangeAddress.Last.Column, rangeAddress.Last.AbsoluteRow, rangeAddress.Last.AbsoluteColumn, context.Writer);
                    break;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Inverse of ReadColumnAndFlags16: a relative column sets 0x4000 and a relative row sets
        /// 0x8000, e.g. column 5 with both relative is written as 0xC005.
        /// </summary>
        private static void WriteColumnAndFlags16(ushort column, bool absoluteRow, bool absoluteColumn, BinaryWriter writer)
        {
            ushort value = column;
            if (!absoluteColumn)
            {
                value = (ushort)(value | 0x4000u);
            }
            if (!absoluteRow)
            {
                value = (ushort)(value | 0x8000u);
            }
            writer.Write(value);
        }
    }
}
