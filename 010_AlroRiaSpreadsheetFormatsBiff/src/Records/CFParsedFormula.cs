/*
 * Reads and writes a formula whose token byte count is stored as a ushort just before the tokens,
 * leaving token parsing and output to ParsedFormulaBase.
 */
using System;
using AlroRia.Spreadsheet;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Formats.Biff.Tokens;

namespace AlroRia.Spreadsheet.Formats.Biff.Records
{
    internal class CFParsedFormula : ParsedFormulaBase
    {
        public void Read(FormulaReadContext formulaReadContext)
        {
            ushort len = formulaReadContext.ReadUInt16();

            Read(formulaReadContext, len);
        }

        /// <summary>
        /// This throws, so calling GetFormulaValue for this type with a non-null expression throws
        /// NotSupportedException.
        /// </summary>
        protected override Cell GetReferenceCell(Cell cell)
        {
            throw new NotSupportedException();
        }

        public void Write(FormulaWriteContext formulaWriteContext)
        {
            var length = TotalTokenByteLength(formulaWriteContext.Type);
            formulaWriteContext.Writer.Write(length);

            WriteNamed(formulaWriteContext);
        }
    }
}
