using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// A point of two 32-bit coordinates, as in a metafile header.
    /// </summary>
    internal struct POINT
    {
        public int x;
        public int y;

        public void Read(BinaryReader reader)
        {
            x = reader.ReadInt32();
            y = reader.ReadInt32();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(x);
            writer.Write(y);
        }
    }
}
