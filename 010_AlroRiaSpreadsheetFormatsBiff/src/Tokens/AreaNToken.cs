/*
 * Evaluates an area operand whose corners may be offsets from the cell that owns the formula.
 * RgceAreaRel reads and writes the raw operand. GetExpression resolves each corner against the
 * target cell: relative parts are added to the target's row or column index, and absolute parts
 * are used as given. Both corners are then combined into a range expression on the context
 * worksheet.
 */
using System;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    internal sealed class AreaNToken : AreaTokenBase
    {
        private RgceAreaRel _rgceAreaRel;

        public AreaNToken(AccessorType type)
            : base(type)
        {
            
        }

        public AreaNToken(AccessorType type, RgceAreaRel rgceAreaRel) : this(type)
        {
            _rgceAreaRel = rgceAreaRel;
        }

        /// <summary>
        /// Uses the same accessor-to-opcode mapping as the plain area token, but with the AreaN
        /// opcodes; other accessor types throw NotSupportedException.
        /// </summary>
        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.AreaNA;
                    case AccessorType.Reference:
                        return FormulaTokenId.AreaN;
                    case AccessorType.Value:
                        return FormulaTokenId.AreaNV;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            _rgceAreaRel.Read(context.Reader);
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            // Relative corners cannot be resolved without an owning cell, so evaluation without a
            // target is rejected with InvalidFormulaException.
            if (context.Target == null) throw new InvalidFormulaException();

            System.Diagnostics.Contracts.Contract.Assert(!(context.Target == null));
            Cell originCell = context.Target;
            var  rangeReference = new MultiCellsRangeReference(ToReferenceRelative(_rgceAreaRel.FirstRowIndex, _rgceAreaRel.FirstColumnIndex ,
                    _rgceAreaRel.IsFirstRowRelative, _rgceAreaRel.IsFirstColumnRelative, originCell),
                    ToReferenceRelative(_rgceAreaRel.LastRowIndex, _rgceAreaRel.LastColumnIndex ,
                    _rgceAreaRel.IsLastRowRelative, _rgceAreaRel.IsLastColumnRelative, originCell));
            return new RangeReferenceExpression(rangeReference, context.Worksheet);
        }

        /// <summary>
        /// Example: for a target cell at row 10, a relative rowIndex of 2 gives worksheet row 12,
        /// while an absolute rowIndex of 2 gives row 2. Rows and columns are looked up on the
        /// target cell's worksheet, and the anchor flag is the negated relative flag.
        /// </summary>
        internal CellReference ToReferenceRelative(int rowIndex, int columnIndex, bool isRowRelative, bool isColumnRelative, Cell cell)
        {
            Worksheet worksheet = cell.Worksheet;

            return new StaticCellReference(
                new AnchoredRowReference(isRowRelative? worksheet.Rows[cell.Row.Index + rowIndex]: worksheet.Rows[rowIndex], !isRowRelative),
                new AnchoredColumnReference(isColumnRelative? worksheet.Columns[cell.Column.Index + columnIndex]: worksheet.Columns[columnIndex], !isColumnRelative));
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            _rgceAreaRel.Write(context.Writer);
        }
    }
}
