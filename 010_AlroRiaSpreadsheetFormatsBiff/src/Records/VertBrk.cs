/*
 * Holds one vertical page break as three 16-bit values, col, rowStart and rowEnd, which Read and
 * Write handle in that same order, six bytes in all.
 */
using System;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class VertBrk
    {
        UInt16 col;
        UInt16 rowStart;
        UInt16 rowEnd;

        public void Read(BinaryReader reader)
        {
            col = reader.ReadUInt16();
            rowStart = reader.ReadUInt16();
            rowEnd = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(col);
            writer.Write(rowStart);
            writer.Write(rowEnd);
        }
    }
}
