using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// A name as a 16-bit character count, a flags byte and the characters [MS-XLS 2.5.296],
    /// stored as an XLUnicodeString.
    /// </summary>
    internal struct XLNameUnicodeString
    {
        private XLUnicodeString _value;

        public static explicit operator string(XLNameUnicodeString s)
        {
            return (string)s._value;
        }

        public static explicit operator XLNameUnicodeString(string s)
        {
            return new XLNameUnicodeString { _value = (XLUnicodeString)s };
        }

        public void Read(BinaryReader reader)
        {
            _value.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            _value.Write(writer);
        }
    }
}
