using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The linked-cell formula subrecord of a control [MS-XLS 2.5.184]: its ft, then the formula.
    /// </summary>
    class ObjLinkFmla
    {
        ushort _ft;
        readonly ObjFmla _fmla = new ObjFmla();

        public void Read(BinaryReader reader)
        {
            _ft = reader.ReadUInt16();
            _fmla.Read(reader, true);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(_ft);
            _fmla.Write(writer);
        }
    }
}
