/*
 * A formula token that identifies itself as FormulaTokenId.Sheet. It overrides the FormulaToken
 * members for length, reading, writing and expression building, and it has no fields, so nothing
 * is kept between those calls.
 */
using System;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    internal class SheetToken : FormulaToken
    {
        #region Public Methods

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            throw new NotImplementedException();
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            throw new NotImplementedException();
        }
        #endregion

        public override void WriteContent(FormulaWriteContext context)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// The id is a constant and does not depend on any content that was read.
        /// </summary>
        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.Sheet; }
        }
        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            throw new NotImplementedException();
        }
    }
}
