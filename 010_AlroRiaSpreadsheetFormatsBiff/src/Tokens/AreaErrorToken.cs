/*
 * Stands for an area reference that became invalid. Its bytes are read and written back unchanged,
 * and it always evaluates to #REF!. The length is 8 by default and subclasses give their own, as
 * the 3D form gives 10; GetLength reports the buffer's size.
 */
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// A #REF! reference: an area that no longer exists, 8 unused bytes, kept to be written back.
    /// </summary>
    internal class AreaErrorToken : FormulaToken
    {
        protected readonly AccessorType _type;
        private byte[] _data;

        public AreaErrorToken(AccessorType type)
            : this(type, 8)
        {
        }

        protected AreaErrorToken(AccessorType type, int length)
        {
            _type = type;
            _data = new byte[length];
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return (ushort)_data.Length;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            // ReadBytes replaces the buffer. At the end of the stream it returns fewer bytes, and
            // GetLength then reports that shorter size.
            _data = context.ReadBytes(_data.Length);
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.Writer.Write(_data);
        }

        public override FormulaTokenId TokenId
        {
            get { return GetTokenId(_type, FormulaTokenId.AreaErrA, FormulaTokenId.AreaErr, FormulaTokenId.AreaErrV); }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            return new ErrorExpression(Errors.RefError);
        }
    }
}
