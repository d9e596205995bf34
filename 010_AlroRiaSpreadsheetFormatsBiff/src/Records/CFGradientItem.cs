/*
 * Pairs a colour with its position on a colour scale, storing the eight-byte position before the
 * CFColor, the reverse of the interpolation item's order. ToColor returns only the colour, so the
 * position is not carried into the spreadsheet model.
 */
using AlroRia.Core.Diagnostics;
using AlroRia.Spreadsheet.Internals;
using System.IO;


namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class CFGradientItem
    {
        private double numGrange;
        private CFColor color;

        public CFGradientItem(AlroRia.Spreadsheet.SpreadsheetColor spreadsheetColor, double value)
        {
            this.color = new CFColor(spreadsheetColor);
            this.numGrange = value;
        }

        public CFGradientItem()
        {
        }

        public void Read(BinaryReader reader)
        {
            numGrange = reader.ReadDouble();
            color = new CFColor();
            color.Read(reader);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(numGrange);
            color.Write(writer);
        }

        public SpreadsheetColor ToColor()
        {
            return color.ToColor();
        }
    }
}
