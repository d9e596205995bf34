using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The formatting of a table's header row [MS-XLS 2.5.30]: the byte count of its differential
    /// formats, those bytes, then the name of its cell style.
    /// </summary>
    internal class CachedDiskHeader
    {
        private readonly byte[] _rgHdrDisk;
        private XLUnicodeString _strStyleName;

        public CachedDiskHeader(BinaryReader reader)
        {
            _rgHdrDisk = reader.ReadBytes(reader.ReadInt32());
            _strStyleName.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(_rgHdrDisk.Length);
            writer.Write(_rgHdrDisk);
            _strStyleName.Write(writer);
        }
    }
}
