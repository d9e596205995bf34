using System;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// A #REF! reference: an area of another sheet that no longer exists, a sheet index and 8 unused bytes, kept to be written back.
    /// </summary>
    internal sealed class AreaError3DToken : FormulaToken
    {
        private readonly AccessorType _type;
        private byte[] _data = new byte[10];

        public AreaError3DToken(AccessorType type)
        {
            _type = type;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return 10;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            _data = context.ReadBytes(10);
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
                        return FormulaTokenId.AreaErr3dA;
                    case AccessorType.Reference:
                        return FormulaTokenId.AreaErr3d;
                    case AccessorType.Value:
                        return FormulaTokenId.AreaErr3dV;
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
