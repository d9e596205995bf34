/*
 * Models a prefix plus or minus operator in a formula. GetExpression takes one operand from the
 * evaluation context and wraps it in a PrefixUnaryExpression with the stored operator, while
 * TokenId maps that operator to its token id.
 */
using System;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    // [MS-XLS 2.5.198.84]
    /// <summary>
    /// unary operator
    /// </summary>
    internal class UnaryToken : EmptyFormulaToken
    {
        private readonly UnaryOperatorType _operator;
        #region Construction
        public UnaryToken(UnaryOperatorType op)
        {
            _operator = op;
        }


        #endregion
        #region Overrides
        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            var popped = context.PoppedArgument();
            var expArg = popped.GetExpression(context);

            return new PrefixUnaryExpression(_operator, expArg);
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                // Only Plus and Minus have ids. Any other operator is accepted by the constructor
                // and fails only here, with NotSupportedException.
                switch (this._operator)
                {
                    case UnaryOperatorType.Plus:
                        return FormulaTokenId.Uplus;
                    case UnaryOperatorType.Minus:
                        return FormulaTokenId.Uminus;
                    default:
                        throw new NotSupportedException();
                }
            }
        }
        #endregion
    }
}
