using System;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// A #REF! reference: an area that no longer exists, 8 unused bytes, kept to be written back.
    /// </summary>
    internal sealed class AreaErrorToken : FormulaToken
    {
        private readonly AccessorType _type;
        private byte[] _data = new byte[8];

        public AreaErrorToken(AccessorType type)
        {
            _type = type;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return 8;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            _data = context.ReadBytes(8);
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.Writer.Write(_data);
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.AreaErrA;
                    case AccessorType.Reference:
                        return FormulaTokenId.AreaErr;
                    case AccessorType.Value:
                        return FormulaTokenId.AreaErrV;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            return new ErrorExpression(Errors.RefError);
        }
    }
}
