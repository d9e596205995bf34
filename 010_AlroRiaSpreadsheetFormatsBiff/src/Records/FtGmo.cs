/*
 * A fixed sub-record with type 0x06 and size 2. Its single 16-bit value is stored only so that
 * Write can reproduce it.
 */
using AlroRia.Spreadsheet.Formats.Biff;


using System.IO;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class FtGmo
    {
        private ushort _unused;
        public void Read(BinaryReader reader)
        {
            ushort ft = reader.ReadUInt16();
            Contract.Assert(ft == 0x06);
            ushort cb = reader.ReadUInt16();
            Contract.Assert(cb == 0x02);
            _unused = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            ushort ft = 0x06;
            writer.Write(ft);
            ushort cb = 0x02;
            writer.Write(cb);
            writer.Write(_unused);
        }
    }

}
