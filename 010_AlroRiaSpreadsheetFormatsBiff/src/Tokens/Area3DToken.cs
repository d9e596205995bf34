using System;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// ptgArea3d: an area of the sheet that an XTI entry of the ExternSheet record names, then the
    /// area; 10 bytes.
    /// </summary>
    internal sealed class Area3DToken : AreaTokenBase
    {
        private ushort _ixti;
        private RgceArea _area;

        public Area3DToken(AccessorType type)
            : base(type)
        {
        }

        public Area3DToken(AccessorType type, ushort ixti, RgceArea area)
            : base(type)
        {
            _ixti = ixti;
            _area = area;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return 10;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            _ixti = context.ReadUInt16();
            _area.Read(context.Reader);
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.WriteUInt16(_ixti);
            _area.Write(context.Writer);
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.Area3dA;
                    case AccessorType.Reference:
                        return FormulaTokenId.Area3d;
                    case AccessorType.Value:
                        return FormulaTokenId.Area3dV;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// #REF! when the XTI entry points at no sheet.
        /// </summary>
        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            Worksheet sheet = context.WorkbookContext.GetExternalSheet(_ixti);
            if (sheet == null)
                return new ErrorExpression(Errors.RefError);
            var reference = new MultiCellsRangeReference(
                AreaToken.ToReference(_area.FirstRowIndex, _area.FirstColumnIndex, _area.IsFirstRowRelative, _area.IsFirstColumnRelative, sheet),
                AreaToken.ToReference(_area.LastRowIndex, _area.LastColumnIndex, _area.IsLastRowRelative, _area.IsLastColumnRelative, sheet));
            return new RangeReferenceExpression(reference, context.WorksheetContext != null ? context.WorksheetContext.Worksheet : null);
        }
    }
}
