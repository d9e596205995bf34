/*
 * Represents a formula token with a two-byte payload that is read and then written back unchanged,
 * and whose id depends on its accessor type. When an expression is built, the token adds nothing
 * of its own and returns the expression of the argument the evaluation context has popped.
 */
using System;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    sealed class MemFuncToken : FormulaToken
    {
        private readonly AccessorType _type;
        private ushort _size;

        public MemFuncToken(AccessorType type)
        {
            _type = type;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return 2;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            // WriteContent writes the same two bytes back, so a read followed by a write
            // reproduces the payload exactly.
            _size = context.ReadUInt16();
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.WriteUInt16(_size);
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                // Array, Reference and Value each map to their own id; any other accessor value
                // throws NotSupportedException.
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.MemFuncA;
                    case AccessorType.Reference:
                        return FormulaTokenId.MemFunc;
                    case AccessorType.Value:
                        return FormulaTokenId.MemFuncV;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        internal override Spreadsheet.Expressions.Expression GetExpression(FormulaEvaluationContext context)
        {
            // The popped argument is evaluated against the same context, so its expression is used
            // in place of this token.
            return context.PoppedArgument().GetExpression(context);
        }
    }
}
