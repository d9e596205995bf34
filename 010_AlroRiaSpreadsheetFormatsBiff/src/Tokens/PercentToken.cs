/*
 * Turns the percent operator into a postfix unary expression over the operand popped just before
 * it.
 */
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// The postfix % of the operand before it.
    /// </summary>
    internal class PercentToken : EmptyFormulaToken
    {
        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.Percent; }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            // The operator is postfix, so the operand is the one already on the stack; for 5% it
            // pops 5.
            return new PostfixUnaryExpression(UnaryOperatorType.Percent, context.PoppedArgument().GetExpression(context));
        }
    }
}
