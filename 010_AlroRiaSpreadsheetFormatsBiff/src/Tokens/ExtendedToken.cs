using System;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// ptgElf and the other extended tokens of revision logs and lost-reference names; like the
    /// sheet token, a formula holding one cannot be read.
    /// </summary>
    internal class ExtendedToken : FormulaToken
    {
        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            throw new NotImplementedException();
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            throw new NotImplementedException();
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            throw new NotImplementedException();
        }

        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.Extended; }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            throw new NotImplementedException();
        }
    }
}
