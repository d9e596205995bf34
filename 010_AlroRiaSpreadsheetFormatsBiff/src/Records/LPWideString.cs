/*
 * Holds a string for reading and writing as a count of UTF-16 code units followed by their bytes;
 * a null value is handled as empty.
 */
using System.IO;
using System.Text;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// A string as a 16-bit character count then UTF-16 characters [MS-XLS 2.5.158].
    /// </summary>
    internal struct LPWideString
    {
        private string _value;

        public static explicit operator string(LPWideString s)
        {
            return s._value;
        }

        public static explicit operator LPWideString(string s)
        {
            return new LPWideString { _value = s };
        }

        public int ByteCount
        {
            // Two bytes of count plus two per character: "abc" gives 8, and null gives 2.
            get { return 2 + 2 * (_value ?? "").Length; }
        }

        public void Read(BinaryReader reader)
        {
            // The count is in characters, so twice as many bytes are read.
            int count = reader.ReadUInt16();
            _value = Encoding.Unicode.GetString(reader.ReadBytes(count * 2));
        }

        public void Write(BinaryWriter writer)
        {
            string value = _value ?? "";
            writer.Write((ushort)value.Length);
            writer.Write(Encoding.Unicode.GetBytes(value));
        }
    }
}
