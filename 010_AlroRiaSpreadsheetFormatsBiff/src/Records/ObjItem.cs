/*
 * Base for sub-records that start with a 16-bit type. Read checks that type against the subclass's
 * Ft before ReadContent parses the rest, and Write emits Ft before WriteContent. A subclass
 * handles everything after the type word, including any size word.
 */
using AlroRia.Spreadsheet.Formats.Biff;


using System.IO;
using System.Diagnostics.Contracts;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    abstract class ObjItem
    {
        protected abstract void WriteContent(BinaryWriter writer);
        protected abstract void ReadContent(BinaryReader reader);
        protected abstract FtType Ft
        {
            get;
        }

        public void Read(BinaryReader reader)
        {
            FtType ft = (FtType)reader.ReadUInt16();
            Contract.Assert(ft == Ft);
            ReadContent(reader);
        }
        public void Write(BinaryWriter writer)
        {
            writer.Write((ushort)Ft);
            WriteContent(writer);
        }
    }
}
