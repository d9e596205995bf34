using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// An obsolete token that BIFF8 files do not hold.
    /// </summary>
    internal class EndSheetToken : EmptyFormulaToken
    {
        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.EndSheet; }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            throw new System.NotSupportedException();
        }
    }
}
