using System;
using System.IO;
using AlroRia.Spreadsheet.Expressions;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// ptgMemArea: the precomputed areas of the reference expression that follows it, 4 unused
    /// bytes and its length, with the areas (a count and 8-byte Ref8U each) after the token
    /// stream. It stands for the expression it wraps, so it hands on the operand.
    /// </summary>
    internal sealed class MemAreaToken : ComplexFormulaToken
    {
        private readonly AccessorType _type;
        private uint _unused;
        private ushort _cce;
        private byte[] _areas = new byte[0];

        public MemAreaToken(AccessorType type)
        {
            _type = type;
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return 6;
        }

        internal override void ReadContent(FormulaReadContext context)
        {
            _unused = context.ReadUInt32();
            _cce = context.ReadUInt16();
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.WriteUInt32(_unused);
            context.WriteUInt16(_cce);
        }

        public override void ReadAfter(BinaryReader reader)
        {
            ushort count = reader.ReadUInt16();
            _areas = reader.ReadBytes(count * 8);
        }

        public override void WriteAfter(BinaryWriter writer)
        {
            writer.Write((ushort)(_areas.Length / 8));
            writer.Write(_areas);
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.MemAreaA;
                    case AccessorType.Reference:
                        return FormulaTokenId.MemArea;
                    case AccessorType.Value:
                        return FormulaTokenId.MemAreaV;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            return context.PoppedArgument().GetExpression(context);
        }
    }
}
