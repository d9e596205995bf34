using System.Linq;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Functions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// ptgAttr [MS-XLS 2.5.198.28]: a flags byte and a 16-bit value, and for CHOOSE a jump table
    /// of value + 1 offsets. A SUM attribute is SUM of the operand before it; the others (volatile,
    /// IF and CHOOSE jumps, spaces) leave the operand as it is.
    /// </summary>
    internal class AttributeToken : FormulaToken
    {
        private const byte AttrChoose = 0x04;
        private const byte AttrSum = 0x10;

        private byte _flags;
        private ushort _value;
        private ushort[] _offsets = new ushort[0];

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return (ushort)(3 + _offsets.Length * 2);
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            _flags = context.ReadByte();
            _value = context.ReadUInt16();
            _offsets = new ushort[(_flags & AttrChoose) != 0 ? _value + 1 : 0];
            for (int i = 0; i < _offsets.Length; i++)
                _offsets[i] = context.ReadUInt16();
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.WriteByte(_flags);
            context.WriteUInt16(_value);
            foreach (ushort offset in _offsets)
                context.WriteUInt16(offset);
        }

        public override FormulaTokenId TokenId
        {
            get { return FormulaTokenId.Attr; }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            Expression operand = context.PoppedArgument().GetExpression(context);
            if ((_flags & AttrSum) == 0)
                return operand;
            SpreadsheetContext functions = context.Workbook.Document.Context;
            Function sum = functions.GetFunction("SUM", false) ?? new UnknownFunction("SUM");
            return new FunctionInvokeExpression(sum, new[] { operand }, functions);
        }
    }
}
