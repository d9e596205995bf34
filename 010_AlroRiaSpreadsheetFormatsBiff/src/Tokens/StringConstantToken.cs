/*
 * Holds a string constant from a formula as a ShortXLUnicodeString and tracks its encoded byte
 * size in _length. The size is taken from the encoded string when the token is built from text,
 * and from the bytes consumed when it is read from a stream. Writing checks the output against
 * that size, and GetExpression turns the value back into a StringConstantExpression.
 */
using System;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    internal class StringConstantToken : FormulaToken
    {
        #region Variables
        /// <summary>
        /// The encoded byte count of _value, which GetLength returns for every context type.
        /// </summary>
        private ushort _length;

        // [MS-XLS 2.4.152]
        // shortXLUnicodeString
        private Records.ShortXLUnicodeString _value;
        #endregion
        #region Construction
        public StringConstantToken(string stringValue)
        {
            _value = (Records.ShortXLUnicodeString)stringValue;
            _length = (ushort)_value.ByteLength;
        }
        public StringConstantToken()
        {

        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return _length;
        }

        #endregion
        #region Overrides
        internal override void ReadContent(FormulaReadContext context)
        {
            // The start position is stored here and then replaced by the difference after the
            // read; for example, 100 before and 107 after gives 7.
            _length = (ushort)context.BaseStream.Position;
            this._value.Read(context.Reader);
            _length = (ushort)(context.BaseStream.Position - _length);
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            var start = context.Writer.BaseStream.Position;
            _value.Write(context.Writer);
            var end = context.Writer.BaseStream.Position;
            Contract.Assert((end - start) == GetLength(context.Type));
        }
        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.Str; }
        }
        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            return new StringConstantExpression((string)_value);
        }
        #endregion
    }
}
