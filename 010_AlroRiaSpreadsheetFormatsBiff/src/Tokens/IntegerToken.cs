/*
 * Carries an unsigned 16-bit whole number inside a formula and turns it into a numeric constant
 * expression. The expression keeps both the digits as text and the value widened to double.
 */
using System.Globalization;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// A whole number from 0 to 65535.
    /// </summary>
    internal class IntegerToken : FormulaToken
    {
        private ushort _value;

        public IntegerToken()
        {
        }

        public IntegerToken(ushort value)
        {
            _value = value;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            // The two bytes of the value.
            return 2;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            _value = context.ReadUInt16();
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.WriteUInt16(_value);
        }

        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.Int; }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            // Gives plain decimal text and the same value as a double; for example, 65535 gives
            // "65535" and 65535.0.
            return new DoubleConstantExpression(_value.ToString(CultureInfo.InvariantCulture), _value);
        }
    }
}
