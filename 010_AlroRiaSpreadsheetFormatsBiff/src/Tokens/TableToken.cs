/*
 * Holds the two 16-bit values of a table token, first row and then first column. It reads and
 * writes them in that same order as a fixed four-byte body and reports them under
 * FormulaTokenId.Tbl.
 */
using System;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    internal sealed class TableToken : FormulaToken
    {
        private ushort _firstRow;
        private ushort _firstColumn;

        /// <summary>
        /// The length is always two ushorts, 2 * 2 = 4 bytes, whatever the context type, which
        /// matches the two reads and two writes below.
        /// </summary>
        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return sizeof(ushort) * 2;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            _firstRow = context.ReadUInt16();
            _firstColumn = context.ReadUInt16();
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.Writer.Write(_firstRow);
            context.Writer.Write(_firstColumn);
        }
        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.Tbl; }
        }
        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            throw new NotImplementedException();
        }
    }
}
