/*
 * Keeps an error constant as its raw code byte, set from an Error's type or read from the stream,
 * and turns it back into an ErrorExpression when it is evaluated.
 */
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// An error constant, its code in one byte.
    /// </summary>
    internal class ErrorToken : FormulaToken
    {
        private byte _code;

        public ErrorToken()
        {
        }

        public ErrorToken(Error error)
        {
            // The ErrorType value, narrowed to a byte, is the code that is stored.
            _code = (byte)error.Type;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return 1;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            _code = context.ReadByte();
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.WriteByte(_code);
        }

        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.Err; }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            // Evaluation looks the code up in Errors, but the raw byte is what gets written back.
            return new ErrorExpression(Errors.GetError((ErrorType)_code));
        }
    }
}
