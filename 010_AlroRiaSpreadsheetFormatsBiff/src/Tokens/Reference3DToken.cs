using System.IO;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// A reference to the sheet that an XTI entry of the ExternSheet record names: the entry's index,
    /// then the location, which the derived token reads, writes and turns into an expression.
    /// </summary>
    internal abstract class Reference3DToken : FormulaToken
    {
        private readonly AccessorType _type;
        private readonly FormulaTokenId _arrayId;
        private readonly FormulaTokenId _referenceId;
        private readonly FormulaTokenId _valueId;
        private ushort _ixti;

        protected Reference3DToken(AccessorType type, ushort ixti, FormulaTokenId arrayId, FormulaTokenId referenceId, FormulaTokenId valueId)
        {
            _type = type;
            _ixti = ixti;
            _arrayId = arrayId;
            _referenceId = referenceId;
            _valueId = valueId;
        }

        protected abstract void ReadLocation(BinaryReader reader);

        protected abstract void WriteLocation(BinaryWriter writer);

        protected abstract Expression GetExpression(Worksheet sheet, Worksheet worksheet);

        internal override void ReadContent(FormulaReadContext context)
        {
            _ixti = context.ReadUInt16();
            ReadLocation(context.Reader);
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.WriteUInt16(_ixti);
            WriteLocation(context.Writer);
        }

        public override FormulaTokenId TokenId
        {
            get { return GetTokenId(_type, _arrayId, _referenceId, _valueId); }
        }

        /// <summary>
        /// #REF! when the XTI entry points at no sheet.
        /// </summary>
        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            Worksheet sheet = context.WorkbookContext.GetExternalSheet(_ixti);
            if (sheet == null)
                return new ErrorExpression(Errors.RefError);
            return GetExpression(sheet, context.WorksheetContext != null ? context.WorksheetContext.Worksheet : null);
        }
    }
}
