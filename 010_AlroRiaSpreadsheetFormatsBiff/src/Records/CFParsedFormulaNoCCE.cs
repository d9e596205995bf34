/*
 * Reads and writes formula tokens with no length prefix: the caller passes the byte count when
 * reading, and writing emits only the tokens and their trailing data.
 */
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Formats.Biff.Tokens;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class CFParsedFormulaNoCCE : ParsedFormulaBase
    {

        public void ReadMe(FormulaReadContext context, ushort formulaLength)
        {
            Read(context, formulaLength);
        }

        public void WriteMe(FormulaWriteContext formulaWriteContext)
        {
            WriteNamed(formulaWriteContext);
        }

        /// <summary>
        /// References are taken relative to the formula's own cell.
        /// </summary>
        protected override Cell GetReferenceCell(Cell cell)
        {
            return cell;
        }
    }
}
