/*
 * Pairs a conditional-format value object with a position on the colour scale, serialized as the
 * CFVO followed by an eight-byte double. The writing constructor builds the CFVO from the
 * spreadsheet object. ToCondition converts it back and does not carry the position.
 */
using AlroRia.Core.Diagnostics;
using AlroRia.Spreadsheet.Internals;
using System.IO;


namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class CFGradientInterpItem
    {
        private CFVO cfvoInterp;
        private double numDomain;

        public CFGradientInterpItem(AlroRia.Spreadsheet.ConditionalFormatValueObject conditionalFormatValueObject, double value, BiffWriterWorkbookContext context, Cell cell)
        {
            this.cfvoInterp = new CFVO(conditionalFormatValueObject, context, cell);
            this.numDomain = value;
        }

        public CFGradientInterpItem()
        {
        }

        public void Read(BinaryReader reader)
        {
            cfvoInterp = new CFVO();
            cfvoInterp.Read(reader);
            numDomain = reader.ReadDouble();
        }

        public void Write(BinaryWriter writer)
        {
            cfvoInterp.Write(writer);
            writer.Write(numDomain);
        }

        public AlroRia.Spreadsheet.ConditionalFormatValueObject ToCondition(BiffReaderWorksheetContext context)
        {
            return cfvoInterp.ToCondition(context);
        }
    }
}
