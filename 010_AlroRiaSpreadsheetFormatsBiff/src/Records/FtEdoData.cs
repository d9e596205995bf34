/*
 * A sub-record with type 0x0010 and size 8. Its four 16-bit fields are read into fields and
 * written back in the same order without interpretation.
 */
using AlroRia.Spreadsheet.Formats.Biff;


using System.IO;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class FtEdoData
    {
        public void Read(BinaryReader reader)
        {
            ushort ft = reader.ReadUInt16();
            Contract.Assert(ft == 0x0010);
            ushort cb = reader.ReadUInt16();
            // The 8 bytes are the four ushorts that follow.
            Contract.Assert(cb == 0x0008);

            _ivtEdit = reader.ReadUInt16();
            _fMultiLine = reader.ReadUInt16();
            _fVScroll = reader.ReadUInt16();
            _id = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((ushort)0x0010);
            writer.Write((ushort)0x0008);
            writer.Write(_ivtEdit);
            writer.Write(_fMultiLine);
            writer.Write(_fVScroll);
            writer.Write(_id);
        }
        ushort _ivtEdit;

        ushort _fMultiLine;
        ushort _fVScroll;
        ushort _id;
    }

}
