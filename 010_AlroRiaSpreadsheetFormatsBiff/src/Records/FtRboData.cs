using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// Radio button group data subrecord (ft 0x11, cb 4). It is kept as read: its ft and cb, then cb bytes.
    /// </summary>
    class FtRboData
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
