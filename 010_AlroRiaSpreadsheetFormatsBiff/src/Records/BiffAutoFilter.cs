using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The autofilter of a table column, an AutoFilter record body kept as read.
    /// </summary>
    internal class BiffAutoFilter
    {
        private byte[] _data = new byte[0];

        public int Length { get { return _data.Length; } }

        public void Read(BinaryReader reader, uint length)
        {
            _data = reader.ReadBytes((int)length);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(_data);
        }
    }
}
