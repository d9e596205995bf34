/*
 * Represents a single-cell reference token that holds its row, its column and their relative flags
 * in an RgceLocRel, read and written through the context's binary reader and writer. Its token id
 * follows the accessor type given at construction, which Type also exposes. Evaluation turns the
 * stored row and column into anchored references on the evaluation context's worksheet.
 */
using System;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    sealed class RefToken : FormulaToken
    {
        private readonly AccessorType _type;
        private RgceLocRel RgceLocRel;

        public RefToken(AccessorType type)
        {
            _type = type;
        }

        /// <summary>
        /// Fills the location directly, so the token can be written or evaluated without being read
        /// from a stream first.
        /// </summary>
        public RefToken(ushort rowIndex, short columnIndex, bool isRelativeRow, bool isRelativeColumn, AccessorType type)
            : this(type)
        {
            RgceLocRel = new RgceLocRel(rowIndex, columnIndex, isRelativeRow, isRelativeColumn);
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            // The payload is 4 bytes in the default context and in an external-name formula; any
            // other context throws.
            switch (formulaReadContextType)
            {
                case FormulaReadContextType.Default:
                    return 4;
                case FormulaReadContextType.ExternName:
                    return 4;
                default:
                    throw new NotSupportedException();
            }
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            RgceLocRel.Read(context.Reader);
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            RgceLocRel.Write(context.Writer);
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.RefA;
                    case AccessorType.Reference:
                        return FormulaTokenId.Ref;
                    case AccessorType.Value:
                        return FormulaTokenId.RefV;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Returns the accessor type fixed at construction, the same value that TokenId switches
        /// on.
        /// </summary>
        public AccessorType Type { get { return _type; } }

        internal override Spreadsheet.Expressions.Expression GetExpression(FormulaEvaluationContext context)
        {
            // The expression's worksheet comes from WorksheetContext and stays null when there is
            // none, while rows and columns are always looked up on context.Worksheet.
            Worksheet worksheet = null;

            if (context.WorksheetContext != null)
                worksheet = context.WorksheetContext.Worksheet;

            // Each relative flag is inverted to give the absolute flag of its anchored reference,
            // so a relative row yields a non-absolute row reference; the row and column indexes
            // are used as stored, with no target-cell offset.
            return new CellReferenceExpression(new StaticCellReference(new AnchoredRowReference(context.Worksheet.Rows[RgceLocRel.RowIndex], !RgceLocRel.IsRelativeRow), new AnchoredColumnReference(context.Worksheet.Columns[RgceLocRel.ColumnIndex], !RgceLocRel.IsRelativeColumn)), worksheet);
        }
    }
}
