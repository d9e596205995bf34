/*
 * Represents a token whose four-byte payload is kept as raw bytes and copied back out unchanged.
 * Whatever those bytes hold, evaluation always produces the reference error.
 */
using System;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    sealed class RefErrorToken:FormulaToken
    {
        private readonly AccessorType _type;
        private byte[] data;

        public RefErrorToken(AccessorType type)
        {
            _type = type;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return 4;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            // The byte count comes from GetLength, which returns 4 for every context type, so the
            // amount read always matches the declared length.
            data = context.ReadBytes(GetLength(context.Type));
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            // Only ReadContent assigns data, so this write depends on the token having been read
            // first.
            context.Writer.Write(data);
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.RefErrA;
                    case AccessorType.Reference:
                        return FormulaTokenId.RefErr;
                    case AccessorType.Value:
                        return FormulaTokenId.RefErrV;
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
