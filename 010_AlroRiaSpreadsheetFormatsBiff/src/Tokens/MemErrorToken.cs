/*
 * Represents a formula token that reports one of three token ids, chosen by the accessor type
 * given at construction. Reading consumes a fixed six-byte payload and keeps only its trailing
 * 16-bit value.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    class MemErrorToken : FormulaToken
    {
        private readonly AccessorType _type;
        /// <summary>
        /// Holds the 16-bit value that follows the skipped 32-bit field; only ReadContent sets it.
        /// </summary>
        private ushort _size;

        public MemErrorToken(AccessorType type)
        {
            _type = type;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            // Four bytes for the 32-bit field plus two for the 16-bit size, which is what
            // ReadContent consumes, whatever the context type.
            return 4 + 2;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            // The 32-bit value is read only to move past it, so that the next read lands on the
            // size field.
            context.ReadInt32();
            _size = context.ReadUInt16();
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            throw new NotImplementedException();
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.MemErrA;
                    case AccessorType.Reference:
                        return FormulaTokenId.MemErr;
                    case AccessorType.Value:
                        return FormulaTokenId.MemErrV;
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
