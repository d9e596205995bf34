using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// A cached value of an external cell [MS-XLS 2.5.224]: a type byte, then 8 bytes (a number,
    /// or a boolean or error code and padding) or a string.
    /// </summary>
    internal class SerAr
    {
        private byte _type;
        private byte[] _data;
        private XLUnicodeString _text;

        public static SerAr Read(BinaryReader reader)
        {
            var result = new SerAr { _type = reader.ReadByte() };
            if (result._type == 0x02)
                result._text.Read(reader);
            else
                result._data = reader.ReadBytes(8);
            return result;
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(_type);
            if (_type == 0x02)
                _text.Write(writer);
            else
                writer.Write(_data);
        }
    }
}
