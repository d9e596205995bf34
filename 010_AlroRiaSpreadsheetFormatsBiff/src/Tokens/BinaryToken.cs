/*
 * Evaluates an operator token by popping its two operands and building a BinaryExpression, and
 * TokenId maps the operator back to the id it is written with. CellRangeIntersectionToken and
 * ConcatToken reuse Pop with their own operators.
 */
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// An arithmetic or comparison operator on the two operands before it.
    /// </summary>
    internal class BinaryToken : EmptyFormulaToken
    {
        private readonly BinaryOperatorType _operator;

        public BinaryToken(BinaryOperatorType op)
        {
            // The operator fixes both the token id and the expression that is built.
            _operator = op;
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_operator)
                {
                    case BinaryOperatorType.Add: return FormulaTokenId.Add;
                    case BinaryOperatorType.Subtract: return FormulaTokenId.Sub;
                    case BinaryOperatorType.Multiply: return FormulaTokenId.Mul;
                    case BinaryOperatorType.Divide: return FormulaTokenId.Div;
                    case BinaryOperatorType.Power: return FormulaTokenId.Power;
                    case BinaryOperatorType.Concatenate: return FormulaTokenId.Concat;
                    case BinaryOperatorType.Equals: return FormulaTokenId.EQ;
                    case BinaryOperatorType.NotEquals: return FormulaTokenId.NE;
                    case BinaryOperatorType.LessThan: return FormulaTokenId.LT;
                    case BinaryOperatorType.LessThanOrEquals: return FormulaTokenId.LE;
                    case BinaryOperatorType.GreaterThan: return FormulaTokenId.GT;
                    case BinaryOperatorType.GreaterThanOrEquals: return FormulaTokenId.GE;
                    case BinaryOperatorType.Range: return FormulaTokenId.Range;
                    case BinaryOperatorType.Union: return FormulaTokenId.Union;
                    // Any operator not listed, Intersection among them, maps to Isect.
                    default: return FormulaTokenId.Isect;
                }
            }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            return Pop(_operator, context);
        }

        /// <summary>
        /// The right operand is on top of the stack, the left one under it.
        /// </summary>
        internal static Expression Pop(BinaryOperatorType op, FormulaEvaluationContext context)
        {
            // Popping the right operand first restores source order: A1-B1 is stored as A1 B1 Sub,
            // so when Sub is evaluated B1 is on top. Each GetExpression may pop further tokens for
            // its own operands, so a nested right operand is used up before the left one is
            // popped.
            Expression right = context.PoppedArgument().GetExpression(context);
            Expression left = context.PoppedArgument().GetExpression(context);
            return new BinaryExpression(op, left, right);
        }
    }
}
