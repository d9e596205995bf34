using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// Id 0 names no token; a formula holding it cannot be read.
    /// </summary>
    internal class NoneToken : EmptyFormulaToken
    {
        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.None; }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            throw new System.NotSupportedException();
        }
    }
}
