/*
 * A header with the same layout as FrtRefHeader (rt, flags, then a Ref8); Feature11Record uses it
 * as its record header.
 */
using System.IO;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    struct FrtRefHeaderU
    {
        internal ushort rt;
        internal FrtFlags grbitFrt;
        internal Ref8 ref8;

        public void Read(BinaryReader reader)
        {

            // Passes this struct's own Read and Write to ReadWriteChecker.CheckStruct before any
            // field is read from the reader.
            ReadWriteChecker.CheckStruct(delegate(ref FrtRefHeaderU t, BinaryReader r) { t.Read(r); },
                delegate(ref FrtRefHeaderU t, BinaryWriter w) { t.Write(w); }, reader, ref this);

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
