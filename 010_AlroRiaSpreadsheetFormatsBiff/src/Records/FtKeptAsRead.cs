using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// A subrecord of an object kept as read: its ft and cb, then cb bytes.
    /// </summary>
    class FtKeptAsRead
    {
        ushort _ft;
        byte[] _data;

        public void Read(BinaryReader reader)
        {
            _ft = reader.ReadUInt16();
            _data = reader.ReadBytes(reader.ReadUInt16());
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(_ft);
            writer.Write((ushort)_data.Length);
            writer.Write(_data);
        }
    }
}
