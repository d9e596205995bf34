/*
 * Stands for an argument left empty in a function call. It reads and writes no data, and its
 * MissingExpression takes the argument's place among the operands a function pops.
 */
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// An argument left out, as in PMT(0.1,12,,1).
    /// </summary>
    internal class MissingArgumentToken : EmptyFormulaToken
    {
        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.MissArg; }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            return new MissingExpression();
        }
    }
}
