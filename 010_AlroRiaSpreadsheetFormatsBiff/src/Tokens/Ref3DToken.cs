using System;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// ptgRef3d: a cell of the sheet that an XTI entry of the ExternSheet record names, then the
    /// location; 6 bytes.
    /// </summary>
    internal sealed class Ref3DToken : FormulaToken
    {
        private readonly AccessorType _type;
        private ushort _ixti;
        private RgceLocRel _location;

        public Ref3DToken(AccessorType type)
        {
            _type = type;
        }

        public Ref3DToken(AccessorType type, ushort ixti, RgceLocRel location)
        {
            _type = type;
            _ixti = ixti;
            _location = location;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return 6;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            _ixti = context.ReadUInt16();
            _location.Read(context.Reader);
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.WriteUInt16(_ixti);
            _location.Write(context.Writer);
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.Ref3dA;
                    case AccessorType.Reference:
                        return FormulaTokenId.Ref3d;
                    case AccessorType.Value:
                        return FormulaTokenId.Ref3dV;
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
            return new CellReferenceExpression(AreaToken.ToReference(_location.RowIndex, _location.ColumnIndex, _location.IsRelativeRow, _location.IsRelativeColumn, sheet),
                context.WorksheetContext != null ? context.WorksheetContext.Worksheet : null);
        }
    }
}
