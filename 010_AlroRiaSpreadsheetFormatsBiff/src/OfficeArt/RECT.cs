/*
 * Holds a rectangle as four signed 32-bit fields, read and written as 16 little-endian bytes in
 * the order left, top, right, bottom.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// A rectangle of four 32-bit coordinates: left, top, right, bottom.
    /// </summary>
    internal struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;

        /// <summary>
        /// Read uses the same order as Write, so a written rectangle reads back equal.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            left = reader.ReadInt32();
            top = reader.ReadInt32();
            right = reader.ReadInt32();
            bottom = reader.ReadInt32();
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(left);
            writer.Write(top);
            writer.Write(right);
            writer.Write(bottom);
        }
    }
}
