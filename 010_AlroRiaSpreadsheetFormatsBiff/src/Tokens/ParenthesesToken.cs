using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// Parentheses around the operand before it; kept so the formula text shows them.
    /// </summary>
    internal class ParenthesesToken : EmptyFormulaToken
    {
        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.Paren; }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            return new ParenthesizedExpression(context.PoppedArgument().GetExpression(context));
        }
    }
}
