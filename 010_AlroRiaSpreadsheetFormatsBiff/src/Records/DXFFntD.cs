/*
 * Reads and writes a font block. It starts with a length byte and the font name, whose area is
 * padded to span 63 bytes from just after that byte. Then come a Stxp block, a color, a reserved
 * word, a Ts block, three 32-bit flags, another 32-bit value, and finally ich, cch and iFnt. Read
 * keeps the padding bytes so Write can emit them again. Write then seeks to the fixed end of the
 * name area instead of counting the bytes it wrote.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    // XLUnicodeStringNoCch stFontName, FIXEDLENGTHSTRUCT 63, FontScheme214 stxp, icvFore, uls214 (reserved, 4 bytes)
    //  Ts25 ts, bles214 fSssNinch, bles214 fUlsNinch, bles214 fBlsNinch, 4 bytes reserved
    //  ich, cch, iFnt
    internal struct DXFFntD
    {
        private Stxp Stxp;
        private int cch;
        private bool fBlsNinch;
        private bool fSssNinch;
        private bool fUlsNinch;
        private ushort iFnt;
        private int ich;
        private uint icvFore;
        private XLUnicodeStringNoCch stFontName;
        private Ts ts;
        private byte[] unused;
        private uint unused2;

        internal string FontName
        {
            get { return (string)stFontName; }
        }

        public void Read(BinaryReader reader)
        {
            ReadWriteChecker.CheckStruct<DXFFntD>(
                new MyAction<DXFFntD, BinaryReader>((ref DXFFntD t, BinaryReader r) => t.Read(r)),
                new MyAction<DXFFntD, BinaryWriter>((ref DXFFntD t, BinaryWriter w) => t.Write(w)),
                reader, ref this);
            byte count = reader.ReadByte();
            // The name area is measured from here, so its end is always start + 63.
            long start = reader.BaseStream.Position;
            stFontName.Read(reader, count);
            System.Diagnostics.Contracts.Contract.Assert((string)stFontName != null);
            unused = new byte[0];
            // Whatever remains of the 63 bytes after the name is kept as padding. If the name ends
            // 20 bytes past start, 43 bytes are read. If it reaches or passes start + 63, nothing
            // is read.
            if (reader.BaseStream.Position < start + 63) unused = reader.ReadBytes((int)((start + 63) - reader.BaseStream.Position));
            Stxp.Read(reader);
            icvFore = reader.ReadUInt32();
            // The reserved 4-byte value is discarded, and Write puts zero in its place.
            reader.ReadUInt32();
            ts.Read(reader);
            // Any nonzero value reads as true. Write stores 1 for true, so other nonzero values
            // come back as 1.
            fSssNinch = !(reader.ReadUInt32() == 0);
            fUlsNinch = !(reader.ReadUInt32() == 0);
            fBlsNinch = !(reader.ReadUInt32() == 0);
            unused2 = reader.ReadUInt32();
            ich = reader.ReadInt32();
            cch = reader.ReadInt32();
            iFnt = reader.ReadUInt16();
        }

        public void Write(BinaryWriter writer)
        {
            System.Diagnostics.Contracts.Contract.Assert((string)stFontName != null);
            // The name length is cast to a byte, so only lengths up to 255 keep their value.
            writer.Write((byte)((string)stFontName).Length);
            long start = writer.BaseStream.Position;
            stFontName.Write(writer);
            if (unused != null) writer.Write(unused);
            // Seeking puts Stxp at the fixed offset, whatever number of name and padding bytes
            // came before it.
            writer.BaseStream.Position = start + 63;
            Stxp.Write(writer);
            writer.Write(icvFore);
            writer.Write((uint)0);
            ts.Write(writer);
            writer.Write(BoolToUint32(fSssNinch));
            writer.Write(BoolToUint32(fUlsNinch));
            writer.Write(BoolToUint32(fBlsNinch));
            writer.Write(unused2);
            writer.Write(ich);
            writer.Write(cch);
            writer.Write(iFnt);
        }

        private static uint BoolToUint32(bool b)
        {
            if (b) return 1;
            else return 0;
        }

    }
}
