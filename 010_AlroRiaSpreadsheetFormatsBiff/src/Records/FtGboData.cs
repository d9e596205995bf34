/*
 * A sub-record with type 0x000F and size 6, holding an accelerator word, a zero reserved word and
 * a flags word. Only bit 0 of the flags word is kept, as _fNo3D.
 */
using AlroRia.Spreadsheet.Formats.Biff;


using System.IO;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class FtGboData
    {
        public void Read(BinaryReader reader)
        {
            ushort ft = reader.ReadUInt16();
            ushort cb = reader.ReadUInt16();

            Contract.Assert(ft == 0x000F); //Ft
            Contract.Assert(cb == 0x0006);

            _accel = reader.ReadUInt16();

            ushort reserved1 = reader.ReadUInt16();
            Contract.Assert(reserved1 == 0);
            ushort val = reader.ReadUInt16();
            // The other bits of this word are dropped, so Write emits only 0 or 1.
            _fNo3D = ((val & 1) != 0);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((ushort)0x000F);
            writer.Write((ushort)0x0006);
            writer.Write(_accel);
            writer.Write((ushort)0);
            ushort val = 0;

            if (_fNo3D) val = 1;
            writer.Write(val);
        }
        ushort _accel;

        bool _fNo3D;
    }

}
