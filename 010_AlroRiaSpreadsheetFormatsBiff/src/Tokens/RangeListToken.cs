/*
 * Maps the union operator, the comma joining references as in (A1,B2), to a binary expression of
 * type Union.
 */
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// The comma between two references: both areas.
    /// </summary>
    internal class RangeListToken : EmptyFormulaToken
    {
        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.Union; }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            // BinaryToken.Pop builds the expression from the two operands it pops.
            return BinaryToken.Pop(BinaryOperatorType.Union, context);
        }
    }
}
