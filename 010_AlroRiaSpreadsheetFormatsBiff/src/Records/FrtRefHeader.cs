/*
 * A 12-byte future-record header that carries a Ref8 in place of reserved bytes: the type and
 * flags (2 bytes each) come first, then the ref, which fills the other 8 bytes.
 */
using System.IO;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    struct FrtRefHeader
    {
        /// <summary>
        /// Declared first but serialized last, after rt and grbitFrt.
        /// </summary>
        internal Ref8 ref8;
        public ushort rt;
        internal FrtFlags grbitFrt;

        internal const int Size = 12;
        internal const int ByteLength = Size;
        /// <summary>
        /// Sets the given type, the fFrtRef flag and a new Ref8.
        /// </summary>
        public FrtRefHeader(ushort i) : this()
        {
            rt = i;
            ref8 = new Ref8();
            grbitFrt = FrtFlags.fFrtRef;
        }
        public void Read(BinaryReader reader)
        {
            rt = reader.ReadUInt16();
            grbitFrt = (FrtFlags)reader.ReadUInt16();
            ref8.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(rt);
            writer.Write((ushort)grbitFrt);
            ref8.Write(writer);
        }
    }

}
