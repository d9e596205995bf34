/*
 * Turns the range operator, a token with no content bytes, into a Range binary expression over the
 * two operands taken from the evaluation context.
 */
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// The : between two references: the rectangle holding both.
    /// </summary>
    internal class BoundingRangeToken : EmptyFormulaToken
    {
        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.Range; }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            return BinaryToken.Pop(BinaryOperatorType.Range, context);
        }
    }
}
