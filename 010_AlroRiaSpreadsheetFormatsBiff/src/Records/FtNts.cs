/*
 * A note sub-record with type 0x000D and size 0x16, which is 22 bytes: a 16-byte GUID, a 2-byte
 * shared flag and a 4-byte value. A new instance gets a fresh random GUID and a preset trailing
 * value, and Read replaces both.
 */
using System;
using AlroRia.Spreadsheet.Formats.Biff;


using System.IO;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class FtNts
    {
        Guid _guid = Guid.NewGuid();

        bool _fSharedNote;
        uint _unused = 0x0800BF;

        public void Read(BinaryReader reader)
        {
            ushort ft = reader.ReadUInt16();
            ushort cb = reader.ReadUInt16();

            Contract.Assert(ft == 0x000D); //Ft
            Contract.Assert(cb == 0x0016);
            _guid = new Guid(reader.ReadBytes(16));
            _fSharedNote = reader.ReadUInt16() != 0;
            _unused = reader.ReadUInt32();
        }

        public void Write(BinaryWriter writer)
        {
            ushort ft = 0x000D;
            writer.Write(ft);
            ushort cb = 0x0016;
            writer.Write(cb);
            writer.Write(_guid.ToByteArray());
            writer.Write((ushort)(_fSharedNote ? 1 : 0));
            writer.Write(_unused);
        }
    }

}
