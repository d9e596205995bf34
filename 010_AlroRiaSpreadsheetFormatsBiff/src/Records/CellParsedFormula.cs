using AlroRia.Spreadsheet.Formats.Biff.Tokens;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    /// <summary>
    /// The formula of a cell [MS-XLS 2.5.198.3]: its token byte length, the tokens, then the data
    /// of array tokens.
    /// </summary>
    internal class CellParsedFormula : ParsedFormulaBase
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
        /// Cell formulas hold absolute positions, so references are taken as they are.
        /// </summary>
        protected override Cell GetReferenceCell(Cell cell)
        {
            return cell;
        }
    }
}
