/*
 * Represents a formula token that maps its accessor type to one of three token ids, the same ids
 * that MemNoMemToken reports.
 */
using System;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    class MemNoMemNToken : FormulaToken
    {
        /// <summary>
        /// Set once at construction, so TokenId always reports the same id for a given instance.
        /// </summary>
        private readonly AccessorType _type;

        public MemNoMemNToken(AccessorType type)
        {
            _type = type;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            throw new NotImplementedException();
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                // Array gives MemNoMemA, Reference gives MemNoMem and Value gives MemNoMemV; any
                // other value, such as an integer cast to AccessorType, throws
                // NotSupportedException.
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

        internal override void ReadContent(FormulaReadContext context)
        {
            throw new NotImplementedException();
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            throw new NotImplementedException();
        }

        internal override Spreadsheet.Expressions.Expression GetExpression(FormulaEvaluationContext context)
        {
            throw new NotImplementedException();
        }
    }
}
