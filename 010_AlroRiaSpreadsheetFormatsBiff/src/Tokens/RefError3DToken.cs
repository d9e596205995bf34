/*
 * Represents a token that carries a 16-bit sheet id and a 32-bit field. It reads and writes both
 * fields verbatim and always evaluates to the reference error, whatever their values.
 */
using System;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    class RefError3DToken : FormulaToken
    {
        private readonly AccessorType _type;
        private ushort sheetId;
        private uint notUsed;

        public RefError3DToken(AccessorType type)
        {
            _type = type;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            // Two bytes for the sheet id plus four for the trailing field, in the order
            // ReadContent uses.
            return 4 + 2;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            // The sheet id comes first, then the 32-bit field; WriteContent keeps this order, so
            // the six bytes round-trip.
            sheetId = context.ReadUInt16();
            notUsed = context.ReadUInt32();
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.WriteUInt16(sheetId);
            context.WriteUInt32(notUsed);
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.RefErr3dA;
                    case AccessorType.Reference:
                        return FormulaTokenId.RefErr3d;
                    case AccessorType.Value:
                        return FormulaTokenId.RefErr3dV;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        internal override Spreadsheet.Expressions.Expression GetExpression(FormulaEvaluationContext context)
        {
            // The stored sheet id is not consulted; every instance yields the same reference error
            // expression.
            return new ErrorExpression(Errors.RefError);
        }
    }
}
