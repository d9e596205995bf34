/*
 * Represents a cell reference token whose position is stored in an RgceLocRel and interpreted
 * against a target cell at evaluation. The four-byte payload is read and written through
 * RgceLocRel, using the context's binary reader and writer. Evaluation builds a
 * CellReferenceExpression on the evaluation context's worksheet. Inside conditional formatting it
 * uses anchored row and column references; elsewhere it uses floating ones.
 */
using System;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    class RefNToken : FormulaToken
    {
        private readonly AccessorType _type;
        private RgceLocRel RgceLocRel;

        public RefNToken(AccessorType type)
        {
            _type = type;
        }

        /// <summary>
        /// Builds the location from explicit values, so the token can be written or evaluated
        /// without a prior ReadContent call.
        /// </summary>
        public RefNToken(ushort rowIndex, short columnIndex, bool isRelativeRow, bool isRelativeColumn, AccessorType accessType)
            : this(accessType)
        {
            RgceLocRel = new RgceLocRel(rowIndex, columnIndex, isRelativeRow, isRelativeColumn);
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.RefNA;
                    case AccessorType.Reference:
                        return FormulaTokenId.RefN;
                    case AccessorType.Value:
                        return FormulaTokenId.RefNV;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            // Fixed at four bytes for every context type, the amount RgceLocRel reads and writes.
            return 4;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            RgceLocRel.Read(context.Reader);
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            RgceLocRel.Write(context.Writer);
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            var worksheet = context.Worksheet;

            CellReferenceExpression reference;

            if (context.InConditionalFormatting)
            {
                // In conditional formatting, ReferenceHelper resolves both the row and the column
                // against the target cell, producing anchored references.
                var columnReference = ReferenceHelper.GetAnchoredColumnReference(worksheet, RgceLocRel, context.Target);
                var rowReference = ReferenceHelper.GetAnchoredRowReference(worksheet, RgceLocRel, context.Target);

                reference = new CellReferenceExpression(new StaticCellReference(rowReference, columnReference), worksheet);
                return reference;
            }
            else
            {
                // The cast reinterprets the stored 16-bit row, so values above 32767 become
                // negative; for example, 65535 becomes -1. IsAbsoluteRow is passed as the floating
                // row's absolute flag.
                var rowReference = new FloatingRowReference(worksheet, (short)RgceLocRel.RowIndex, RgceLocRel.IsAbsoluteRow);
                // The column, unlike the row, still goes through ReferenceHelper with the target
                // cell.
                var columnReference = ReferenceHelper.GetFloatingColumnReference(worksheet, RgceLocRel, context.Target);


                reference = new CellReferenceExpression(new StaticCellReference(rowReference, columnReference), worksheet);
                return reference;
            }
        }
    }
}
