/*
 * Carries an 8-byte double constant inside a formula. It turns the constant into a numeric
 * expression whose text gives back the same double.
 */
using System.Globalization;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// A number as an 8-byte double.
    /// </summary>
    internal class NumberToken : FormulaToken
    {
        private double _value;

        public NumberToken()
        {
        }

        public NumberToken(double value)
        {
            _value = value;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return 8;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            _value = context.ReadDouble();
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            // BinaryWriter.Write(double) emits the eight bytes of the value.
            context.Writer.Write(_value);
        }

        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.Num; }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            // The "R" format gives text that parses back to the same double, so 0.1 gives "0.1".
            // The invariant culture keeps the decimal separator a period whatever the current
            // culture.
            return new DoubleConstantExpression(_value.ToString("R", CultureInfo.InvariantCulture), _value);
        }
    }
}
