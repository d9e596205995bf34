/*
 * Reads and writes a length-prefixed UTF-16 string and converts it to and from string, with null
 * mapping to null in both directions.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class HyperlinkString
    {
        string _data;

        public static explicit operator string(HyperlinkString hs)
        {
            if (hs == null)
                return null;
            return hs._data;
        }
        public static explicit operator HyperlinkString(string value)
        {
            if (value == null)
                return null;
            return new HyperlinkString { _data = value };
        }

        public void Read(BinaryReader reader)
        {
            // The count is in 16-bit units and includes the terminator; every zero unit, not only
            // the last one, is dropped from the result.
            uint hyperlinkStringLength = reader.ReadUInt32();
            List<char> list = new List<char>();
            for (int i = 0; i < hyperlinkStringLength; i++)
            {
                char wChar = (char)reader.ReadUInt16();
                if (wChar != 0)
                    list.Add(wChar);
            }
            _data = new string(list.ToArray());
        }
        public void Write(BinaryWriter writer)
        {
            // Write adds one unit for the terminator it appends: "ab" gives count 3, then 'a',
            // 'b', 0.
            uint hyperlinkStringLength = (uint)(_data.Length + 1);
            writer.Write(hyperlinkStringLength);
            foreach (char wChar in _data)
                writer.Write((ushort)wChar);
            writer.Write((ushort)0x0000);
        }
    }
}
