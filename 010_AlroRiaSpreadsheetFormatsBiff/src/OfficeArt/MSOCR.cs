using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    // [MS-ODRAW] 2.2.2
    /// <summary>
    /// A colour of the drawing group's colour lists: red, green, blue, then a flags byte whose bit
    /// 3 marks the red byte as a scheme colour index.
    /// </summary>
    internal class MSOCR
    {
        public const int ByteLength = 4;

        private byte _red;
        private byte _green;
        private byte _blue;
        private byte _flags;

        public static MSOCR FromRGBI(byte red, byte green, byte blue, bool isSchemeIndex)
        {
            return new MSOCR { _red = red, _green = green, _blue = blue, _flags = (byte)(isSchemeIndex ? 0x08 : 0) };
        }

        public void Read(BinaryReader reader)
        {
            _red = reader.ReadByte();
            _green = reader.ReadByte();
            _blue = reader.ReadByte();
            _flags = reader.ReadByte();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(_red);
            writer.Write(_green);
            writer.Write(_blue);
            writer.Write(_flags);
        }
    }
}
