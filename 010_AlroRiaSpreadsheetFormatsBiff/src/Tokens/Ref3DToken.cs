/*
 * Supplies the single cell location that Reference3DToken reads and writes after the sheet index.
 * It turns that location into a cell reference expression on the resolved sheet. The three ids
 * passed to the base constructor select Ref3dA, Ref3d or Ref3dV by accessor type.
 */
using System.IO;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// ptgRef3d: a cell of the sheet that an XTI entry of the ExternSheet record names, then the
    /// location; 6 bytes.
    /// </summary>
    internal sealed class Ref3DToken : Reference3DToken
    {
        private RgceLocRel _location;

        public Ref3DToken(AccessorType type)
            : this(type, 0, default(RgceLocRel))
        {
        }

        public Ref3DToken(AccessorType type, ushort ixti, RgceLocRel location)
            : base(type, ixti, FormulaTokenId.Ref3dA, FormulaTokenId.Ref3d, FormulaTokenId.Ref3dV)
        {
            _location = location;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            // Two bytes of XTI index plus the four-byte location.
            return 6;
        }

        protected override void ReadLocation(BinaryReader reader)
        {
            _location.Read(reader);
        }

        protected override void WriteLocation(BinaryWriter writer)
        {
            _location.Write(writer);
        }

        protected override Expression GetExpression(Worksheet sheet, Worksheet worksheet)
        {
            // Passes the raw row and column indexes with their relative flags to
            // AreaToken.ToReference. The second sheet argument is the formula's own worksheet, or
            // null outside a worksheet.
            return new CellReferenceExpression(AreaToken.ToReference(_location.RowIndex, _location.ColumnIndex, _location.IsRelativeRow, _location.IsRelativeColumn, sheet), worksheet);
        }
    }
}
