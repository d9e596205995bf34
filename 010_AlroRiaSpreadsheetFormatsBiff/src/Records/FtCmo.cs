/*
 * Reads and writes the common object sub-record: type 0x15 and size 0x12, then object type, id, a
 * 16-bit flags word and 12 reserved bytes. Every flag bit is unpacked into its own field and
 * packed back on write, so all 16 bits survive a round trip. Setup prepares a new instance for
 * writing by marking it locked and printable with the given id.
 */
using AlroRia.Spreadsheet.Formats.Biff;


using System.IO;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    struct FtCmo
    {
        bool _fDefaultSize;
        bool _reserved;
        bool _unused1;
        bool _unused2;
        bool _unused3;
        bool _unused4;
        bool _unused5;
        bool _unused6;
        byte[] __unusedbytes;

        /// <summary>
        /// Creates 12 zero bytes on first use, because a default struct has no array. An instance
        /// that has been read writes back the bytes it read.
        /// </summary>
        byte[] unusedbytes
        {
            get
            {
                if (__unusedbytes == null) __unusedbytes = new byte[12];
                return __unusedbytes;
            }
        }
        bool fDisabled;
        bool fLocked;
        bool fPrint;
        bool fPublished;
        bool fRecalcObj;
        bool fRecalcObjAlways;
        bool fUIObj;
        public ushort id;
        public FtCmoObjectType ot;
        bool unused7;

        public void Read(BinaryReader reader)
        {
            ushort ft = reader.ReadUInt16();
            Contract.Assert(ft == 0x0015);
            ushort cb = reader.ReadUInt16();
            // 0x12 is 18 bytes: ot, id and flags at 2 bytes each, plus 12 reserved bytes.
            Contract.Assert(cb == 0x0012);
            ot = (FtCmoObjectType)reader.ReadUInt16();
            id = reader.ReadUInt16();
            ushort flags = reader.ReadUInt16();
            // Bit 0 is fLocked and bit 15 is unused7; these bit positions must match the ones used
            // in Write.
            fLocked = (flags & 0x0001) != 0;
            _reserved = (flags & 0x0002) != 0;
            _fDefaultSize = (flags & 0x0004) != 0;
            fPublished = (flags & 0x0008) != 0;
            fPrint = (flags & 0x0010) != 0;
            _unused1 = (flags & 0x0020) != 0;
            _unused2 = (flags & 0x0040) != 0;
            fDisabled = (flags & 0x0080) != 0;
            fUIObj = (flags & 0x0100) != 0;
            fRecalcObj = (flags & 0x0200) != 0;
            _unused3 = (flags & 0x0400) != 0;
            _unused4 = (flags & 0x0800) != 0;
            fRecalcObjAlways = (flags & 0x1000) != 0;
            _unused5 = (flags & 0x2000) != 0;
            _unused6 = (flags & 0x4000) != 0;
            unused7 = (flags & 0x8000) != 0;

            __unusedbytes = reader.ReadBytes(12);
        }

        public void Write(BinaryWriter writer)
        {
            ushort ft = 0x0015;
            writer.Write(ft);
            ushort cb = 0x0012;
            writer.Write(cb);

            writer.Write((ushort)ot);
            writer.Write(id);
            ushort flags = 0;
            if (fLocked) flags |= 0x0001;
            if (fLocked) flags |= 0x0001;
            if (_reserved) flags |= 0x0002;
            if (_fDefaultSize) flags |= 0x0004;
            if (fPublished) flags |= 0x0008;
            if (fPrint) flags |= 0x0010;
            if (_unused1) flags |= 0x0020;
            if (_unused2) flags |= 0x0040;
            if (fDisabled) flags |= 0x0080;
            if (fUIObj) flags |= 0x0100;
            if (fRecalcObj) flags |= 0x0200;
            if (_unused3) flags |= 0x0400;
            if (_unused4) flags |= 0x0800;
            if (fRecalcObjAlways) flags |= 0x1000;
            if (_unused5) flags |= 0x2000;
            if (_unused6) flags |= 0x4000;
            if (unused7) flags |= 0x8000;
            writer.Write(flags);


            writer.Write(unusedbytes);
        }

        /// <summary>
        /// Along with fLocked and fPrint, this also sets bit 0x4000 (_unused6); all other fields
        /// keep their current values.
        /// </summary>
        public void Setup(ushort id)
        {
            fLocked = true;
            fPrint = true;
            this.id = id;
            _unused6 = true;
        }
    }
}
