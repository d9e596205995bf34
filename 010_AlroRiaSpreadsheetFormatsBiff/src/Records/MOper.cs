/*
 * Reads a grid of values: a byte holding the last column index, a 16-bit last row index, then one
 * value per cell.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    using System.Collections.Generic;

    using System.IO;

    internal class MOper
    {
        private byte colLast;
        private ushort rowLast;
        private List<SerAr> extOper;

        public void Read(BinaryReader reader)
        {
            colLast = reader.ReadByte();
            rowLast = reader.ReadUInt16();

            extOper = new List<SerAr>();
            // Both are last indices counted from zero, so colLast = 1 and rowLast = 2 give 2 × 3 =
            // 6 values.
            int unk = (colLast + 1) * (rowLast + 1);
            for (int i = 0; i < unk; i++)
                extOper.Add(SerAr.Read(reader));
        }
    }
}
