/*
 * A macro sub-record: a type word asserted to be 0x04, followed directly by an ObjFmla with no
 * size word. Write emits the stored type and then the formula.
 */
using AlroRia.Spreadsheet.Formats.Biff;


using System.IO;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    class FtMacro
    {
        ObjFmla fmla;
        ushort ft;
        public void Write(BinaryWriter writer)
        {
            writer.Write(ft);
            fmla.Write(writer);
        }
        public void Read(BinaryReader reader)
        {
            ft = reader.ReadUInt16();
            Contract.Assert(ft == 0x04);
            fmla = new ObjFmla();
            fmla.Read(reader, false);
        }
    }

}
