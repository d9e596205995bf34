/*
 * A one-byte logical constant, read and written as 0 or 1 and evaluated to a
 * BooleanConstantExpression.
 */
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// TRUE or FALSE, one byte.
    /// </summary>
    internal class BooleanToken : FormulaToken
    {
        private bool _value;

        /// <summary>
        /// Starts at FALSE until ReadContent sets the value.
        /// </summary>
        public BooleanToken()
        {
        }

        public BooleanToken(bool value)
        {
            _value = value;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return 1;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            // Any non-zero byte reads as TRUE and is written back as 1, so a stored 2 does not
            // round-trip.
            _value = context.ReadByte() != 0;
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.WriteByte(_value ? (byte)1 : (byte)0);
        }

        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.Bool; }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            return new BooleanConstantExpression(_value);
        }
    }
}
