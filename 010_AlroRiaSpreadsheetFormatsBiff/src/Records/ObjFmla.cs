using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The formula of an object [MS-XLS 2.5.185]: its byte count, then that many bytes (the parsed
    /// formula and its padding), kept as read.
    /// </summary>
    class ObjFmla
    {
        byte[] _data = new byte[0];

        /// <summary>
        /// Link formulas and other object formulas are stored alike.
        /// </summary>
        public void Read(BinaryReader reader, bool isLinkFormula)
        {
            _data = reader.ReadBytes(reader.ReadUInt16());
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write((ushort)_data.Length);
            writer.Write(_data);
        }
    }
}
