/*
 * Represents a formula token with a six-byte payload: a 32-bit field followed by a 16-bit count.
 * Both are stored so that writing reproduces what was read. The accessor type chosen at
 * construction selects which of three token ids the token reports.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    class MemNoMemToken:FormulaToken
    {
        private readonly AccessorType _type;
        private uint unused;
        private ushort cce;

        public MemNoMemToken(AccessorType type)
        {
            _type = type;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            // Four bytes for the 32-bit field plus two for the 16-bit count, matching both
            // ReadContent and WriteContent.
            return 4 + 2;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            unused = context.ReadUInt32();
            cce = context.ReadUInt16();
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            // The fields are written in the order they were read, so the byte layout survives a
            // round trip.
            context.WriteUInt32(unused);
            context.WriteUInt16(cce);
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.MemNoMemA;
                    case AccessorType.Reference:
                        return FormulaTokenId.MemNoMem;
                    case AccessorType.Value:
                        return FormulaTokenId.MemNoMemV;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        internal override Spreadsheet.Expressions.Expression GetExpression(FormulaEvaluationContext context)
        {
            throw new NotImplementedException();
        }
    }
}
