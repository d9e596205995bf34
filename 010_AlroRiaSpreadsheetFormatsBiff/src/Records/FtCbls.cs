/*
 * Reads and writes a fixed sub-record with type 0x0A and size 0x0C. Its 12 payload bytes are read
 * and discarded, and written back as zeros.
 */
using AlroRia.Spreadsheet.Formats.Biff;


using System.IO;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class FtCbls
    {
        public void Read(BinaryReader reader)
        {
            ushort ft = reader.ReadUInt16();
            ushort cb = reader.ReadUInt16();

            // Both header words are fixed values.
            Contract.Assert(ft == 0x0A);
            Contract.Assert(cb == 0x0C);

            byte[] unusedbytes = reader.ReadBytes(0xC);
        }

        public void Write(BinaryWriter writer)
        {
            ushort ft = 0x0A;
            writer.Write(ft);
            ushort cb = 0x0C;
            writer.Write(cb);
            writer.Write(new byte[0xC]);
        }
    }

}
