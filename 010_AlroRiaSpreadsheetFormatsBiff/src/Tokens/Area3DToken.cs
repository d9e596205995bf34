/*
 * Holds a three-dimensional area reference. The base class is given the XTI index and the three
 * token ids for the reference, value and array classes. This class reads, writes and evaluates the
 * 8-byte RgceArea that follows the index. Evaluation builds a MultiCellsRangeReference from the
 * area's two corners, each turned into a cell reference with its own relative flags.
 */
using System.IO;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// ptgArea3d: an area of the sheet that an XTI entry of the ExternSheet record names, then the
    /// area; 10 bytes.
    /// </summary>
    internal sealed class Area3DToken : Reference3DToken
    {
        private RgceArea _area;

        public Area3DToken(AccessorType type)
            : this(type, 0, default(RgceArea))
        {
        }

        public Area3DToken(AccessorType type, ushort ixti, RgceArea area)
            : base(type, ixti, FormulaTokenId.Area3dA, FormulaTokenId.Area3d, FormulaTokenId.Area3dV)
        {
            _area = area;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            // 2 bytes of XTI index plus the 8-byte area.
            return 10;
        }

        protected override void ReadLocation(BinaryReader reader)
        {
            _area.Read(reader);
        }

        protected override void WriteLocation(BinaryWriter writer)
        {
            _area.Write(writer);
        }

        protected override Expression GetExpression(Worksheet sheet, Worksheet worksheet)
        {
            // The corners are resolved on sheet, while the expression is tied to worksheet.
            var reference = new MultiCellsRangeReference(
                AreaToken.ToReference(_area.FirstRowIndex, _area.FirstColumnIndex, _area.IsFirstRowRelative, _area.IsFirstColumnRelative, sheet),
                AreaToken.ToReference(_area.LastRowIndex, _area.LastColumnIndex, _area.IsLastRowRelative, _area.IsLastColumnRelative, sheet));
            return new RangeReferenceExpression(reference, worksheet);
        }
    }
}
