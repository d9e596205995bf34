/*
 * Represents a reference to a defined name in an external workbook, stored as a 16-bit sheet-table
 * index and a 32-bit name number. ReadContent and WriteContent move these two fields in the same
 * order. Building an expression resolves the pair to a name through the workbook context and wraps
 * that name in a NameExpression bound to the evaluation context's workbook.
 */
using System;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    sealed class NameXToken : FormulaToken
    {
        private readonly AccessorType _type;
        private ushort _ixti;
        private uint _nameIndex;

        public NameXToken(AccessorType type)
        {
            _type = type;
        }

        /// <summary>
        /// Sets both fields directly, so the token can be written or evaluated without a prior
        /// ReadContent call.
        /// </summary>
        public NameXToken(AccessorType type, ushort ixti, uint nameIndex)
        {
            _type = type;
            _ixti = ixti;
            _nameIndex = nameIndex;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            // Two bytes for the index plus four for the name number, the same layout that
            // ReadContent and WriteContent use.
            return 6;
        }

        private uint NameId { get { return _nameIndex; } }

        internal override void ReadContent(FormulaReadContext context)
        {
            _ixti = context.ReadUInt16();
            _nameIndex = context.ReadUInt32();
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.WriteUInt16(_ixti);
            context.WriteUInt32(_nameIndex);
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.NameXA;
                    case AccessorType.Reference:
                        return FormulaTokenId.NameX;
                    case AccessorType.Value:
                        return FormulaTokenId.NameXV;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        public string GetDefinedName(BiffReaderWorkbookContext context)
        {
            // One is subtracted before the lookup, so a stored 1 asks for index 0 and a stored 0
            // reaches the lookup as -1.
            return context.GetExternalDefinedName(_ixti, (int)NameId - 1);
        }

        internal override Spreadsheet.Expressions.Expression GetExpression(FormulaEvaluationContext context)
        {
            // The name is resolved through WorkbookContext at evaluation time, so the result
            // depends on that context's external name tables.
            string definedName = GetDefinedName(context.WorkbookContext);
            return new NameExpression(context.Workbook, definedName);
        }
    }
}
