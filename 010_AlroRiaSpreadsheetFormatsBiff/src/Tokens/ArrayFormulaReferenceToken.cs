/*
 * Represents a token that points at the cell holding the master formula of an array or shared
 * formula. Its 4-byte content is a row word followed by a column word. Evaluation looks that
 * address up in the worksheet context's formula maps.
 */
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    internal sealed class ArrayFormulaReferenceToken : FormulaToken
    {
        private ushort _column;
        private ushort _row;

        public ArrayFormulaReferenceToken(ushort row, ushort column)
        {
            _row = row;
            _column = column;
        }

        public ArrayFormulaReferenceToken()
        {
            
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return 4;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            _row = context.ReadUInt16();
            _column = context.ReadUInt16();
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.WriteUInt16(_row);
            context.WriteUInt16(_column);
        }

        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.Exp; }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            var CA = new CellAddress(_row, _column);

            // Array formulas are checked first. An address not found there is looked up as a
            // shared formula, and the resulting reference is bound to the current target cell.
            if (context.WorksheetContext.ArrayFormulas.ContainsKey(CA))
            {
                ArrayFormula fm = context.WorksheetContext.ArrayFormulas[new CellAddress(_row, _column)];
                return new ArrayFormulaReference(fm);
            }

            SharedExpression expression =context.WorksheetContext.SharedFormulas[CA];
            return new SharedExpressionReference(expression, context.Target);
        }
    }
}
