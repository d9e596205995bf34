/*
 * Serializes a 12-byte sub-record made of type 0x12 and size 8, then four 16-bit words: the
 * checked state, an accelerator, a zero reserved word and a flags word.
 */
using AlroRia.Spreadsheet.Formats.Biff;


using System.IO;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class FtCblsData
    {
        public void Read(BinaryReader reader)
        {
            ushort ft = reader.ReadUInt16();
            Contract.Assert(ft == 0x0012); //Ft
            ushort cb = reader.ReadUInt16();
            Contract.Assert(cb == 0x8);
            _fChecked = reader.ReadUInt16();
            _accel = reader.ReadUInt16();
            ushort reserved1 = reader.ReadUInt16();
            Contract.Assert(reserved1 == 0);
            ushort val = reader.ReadUInt16();
            // Only bit 0 of the last word is kept, so any other bits that were set are written
            // back as zero.
            _fNo3D = ((val & 1) != 0);
        }
        public void Write(BinaryWriter writer)
        {
            ushort ft = 0x0012;
            writer.Write(ft);
            ushort cb = 0x0008;
            writer.Write(cb);
            writer.Write(_fChecked);
            writer.Write(_accel);
            writer.Write((ushort)0);
            if (_fNo3D)
                writer.Write((ushort)1);
            else
                writer.Write((ushort)0);
        }
        /// <summary>
        /// Kept as read so that Write can reproduce it.
        /// </summary>
        ushort _fChecked;
        ushort _accel;
        bool _fNo3D;
    }

}
