using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// The &amp; of the two operands before it.
    /// </summary>
    internal class ConcatToken : EmptyFormulaToken
    {
        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.Concat; }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            return BinaryToken.Pop(BinaryOperatorType.Concatenate, context);
        }
    }
}
