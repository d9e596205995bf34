/*
 * Holds one 8-byte entry, read and written as a 32-bit ib, a 16-bit cbOffset and a 16-bit reserved
 * field, in that order.
 */
using System.IO;
using IO=System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class ISSTInf
    {
        ushort cbOffset;
        uint ib;
        ushort reserved;

        public void Read(BinaryReader reader)
        {
            ib = reader.ReadUInt32();
            cbOffset = reader.ReadUInt16();
            reserved = reader.ReadUInt16();
        }
        public void Write(BinaryWriter writer)
        {
            writer.Write(ib);
            writer.Write(cbOffset);
            writer.Write(reserved);
        }
    }
}
