/*
 * A fixed sub-record with type 0x0007 and size 2. It carries one 16-bit value that is read and
 * written back unchanged.
 */
using AlroRia.Spreadsheet.Formats.Biff;


using System.IO;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class FtCf
    {
        public void Read(BinaryReader reader)
        {
            ushort ft = reader.ReadUInt16();
            ushort cb = reader.ReadUInt16();

            Contract.Assert(ft == 0x0007); //Ft
            Contract.Assert(cb == 0x0002);

            _cf = reader.ReadUInt16();
        }
        public void Write(BinaryWriter writer)
        {
            ushort ft = 0x0007;
            writer.Write(ft);
            ushort cb = 0x0002;
            writer.Write(cb);
            writer.Write(_cf);
        }
        /// <summary>
        /// Stored verbatim and not interpreted by this code.
        /// </summary>
        ushort _cf;
    }

}
