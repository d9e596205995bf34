/*
 * Holds a 4-byte index to a defined name and turns it into a NameExpression bound to the workbook.
 * The id it reports follows the accessor type given at construction.
 */
using System;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// ptgName: a defined name of the workbook by its one-based index among the Lbl records.
    /// </summary>
    internal sealed class NameToken : FormulaToken
    {
        private readonly AccessorType _type;
        /// <summary>
        /// One-based, as stored; GetExpression subtracts one before the lookup.
        /// </summary>
        private uint _nameIndex;

        public NameToken(AccessorType type)
        {
            _type = type;
        }

        public NameToken(AccessorType type, uint nameIndex)
        {
            _type = type;
            _nameIndex = nameIndex;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            // The four bytes of the name index.
            return 4;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            _nameIndex = context.ReadUInt32();
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.WriteUInt32(_nameIndex);
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.NameA;
                    case AccessorType.Reference:
                        return FormulaTokenId.Name;
                    case AccessorType.Value:
                        return FormulaTokenId.NameV;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            // The stored index is one-based and the lookup is zero-based, so index 1 gives the
            // first defined name. The cast to int comes before the subtraction, so a stored 0 asks
            // for index -1.
            DefinedName name = context.WorkbookContext.GetDefinedName((int)_nameIndex - 1);
            // The expression keeps only the name's text and the workbook, not the DefinedName
            // object.
            return new NameExpression(context.Workbook, name.Name);
        }
    }
}
