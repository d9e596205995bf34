using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// The space between two references: the cells common to both.
    /// </summary>
    internal class CellRangeIntersectionToken : EmptyFormulaToken
    {
        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.Isect; }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            return BinaryToken.Pop(BinaryOperatorType.Intersection, context);
        }
    }
}
