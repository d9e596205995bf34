using AlroRia.Spreadsheet.Formats.Biff.Tokens;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The formula of a shared formula record, laid out as a cell formula; its relative
    /// references are offsets from the cell that uses it (RefN and AreaN tokens).
    /// </summary>
    internal class SharedParsedFormula : ParsedFormulaBase
    {
        public void Read(FormulaReadContext context)
        {
            ushort length = context.ReadUInt16();
            Read(context, length);
        }

        public void Write(BinaryWriter writer)
        {
            WriteCell(new FormulaWriteContext(writer, FormulaReadContextType.Default));
        }

        /// <summary>
        /// Offsets are taken from the top-left cell of the shared range, the cell given.
        /// </summary>
        protected override Cell GetReferenceCell(Cell cell)
        {
            return cell;
        }
    }
}
