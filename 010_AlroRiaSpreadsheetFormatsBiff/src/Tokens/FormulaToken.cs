/*
 * Base for formula tokens, where each subclass gives its length, reads its content, writes it and
 * builds an Expression from it. Write emits the one-byte token id and then the content, so
 * WriteContent covers only the bytes after the id. AssertReadWrite checks reading against writing
 * by capturing the bytes ReadContent consumes, rewriting the token into memory and comparing the
 * two byte for byte. ToString lists every instance field through reflection.
 */
namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using AlroRia.Spreadsheet.Expressions;

    [ContractClass(typeof(FormulaTokenContract))]
    internal abstract class FormulaToken
    {
        public abstract ushort GetLength(FormulaReadContextType formulaReadContextType);
        internal abstract void ReadContent(FormulaReadContext context);
        internal abstract Expression GetExpression(FormulaEvaluationContext context);
        public abstract void WriteContent(FormulaWriteContext context);

        public abstract FormulaTokenId TokenId { get; }

        /// <summary>
        /// The id of the token's array, reference or value form, by how the token is accessed.
        /// </summary>
        protected static FormulaTokenId GetTokenId(AccessorType type, FormulaTokenId arrayId, FormulaTokenId referenceId, FormulaTokenId valueId)
        {
            switch (type)
            {
                case AccessorType.Array:
                    return arrayId;
                case AccessorType.Reference:
                    return referenceId;
                case AccessorType.Value:
                    return valueId;
                default:
                    throw new NotSupportedException();
            }
        }

        public sealed override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append(this.GetType().Name);
            sb.Append("{");
            // get private fields
            IEnumerable<FieldInfo> it = this.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance  | BindingFlags.FlattenHierarchy | BindingFlags.GetField);
            // Backing fields of auto-properties show under their property names once the
            // backing-field suffix is trimmed, and each value is formatted by NiceValue.
            List<string> fields = new List<string>(it.Select(f => f.Name.Replace(">k__BackingField", "") + " = " + NiceValue(f.GetValue(this))));
            sb.Append(string.Join(", ", fields.ToArray()));
            sb.Append("}");
            return sb.ToString();
        }

        private static string NiceValue(object o)
        {
            if (o == null)
                return "null";
            if (o is string)
                return o.ToString();
            // Strings are handled first because they are IEnumerable too and would otherwise print
            // as a list of characters; other sequences print as {a,b}, with each element formatted
            // recursively.
            if (o is IEnumerable)
            {
                List<string> strings = new List<string>();
                foreach (var o2 in ((IEnumerable)o))
                    strings.Add(NiceValue(o2));
                return string.Format("{{{0}}}", string.Join(",", strings.ToArray()));
            }
            return o.ToString();
        }

        private byte[] GetReadContentBytes(FormulaReadContext context)
        {
            // ReadContent runs once to measure how many bytes it consumes. The stream is then
            // rewound to copy exactly those bytes and rewound again, so the caller's position is
            // unchanged.
            long bytePosition = context.BaseStream.Position;
            this.ReadContent(context);
            var endPosition = context.BaseStream.Position;
            context.BaseStream.Position = bytePosition;
            var readContentBytesLength = endPosition - bytePosition;
            byte[] readContentBytes = new byte[readContentBytesLength];
            context.BaseStream.Read(readContentBytes, 0, readContentBytes.Length);
            context.BaseStream.Position = bytePosition;
            return readContentBytes;
        }

        private byte[] GetWriteContentBytes(FormulaReadContextType type)
        {
            var ms = new MemoryStream();
            var binaryWriter = new BinaryWriter(ms);
            FormulaWriteContext context = new FormulaWriteContext(binaryWriter, type);
            this.WriteContent(context);
            binaryWriter.Flush();
            // After the flush the position equals the number of bytes written, since the memory
            // stream started empty.
            var position = ms.Position;
            ms.Position = 0;
            byte[] bytes = new byte[position];
            ms.Read(bytes, 0, bytes.Length);
            return bytes;
        }

        public void AssertReadWrite(FormulaReadContext context)
        {
            var readGet = this.GetReadContentBytes(context);
            var writeGet = this.GetWriteContentBytes(context.Type);

            // The lengths must match before the byte loop, which indexes both arrays by the read
            // length.
            Contract.Assert(readGet.Length == writeGet.Length);
            for (int i = 0; i < readGet.Length; i++)
            {
                Contract.Assert(readGet[i] == writeGet[i]);
            }
        }

        public void Write(FormulaWriteContext writer)
        {
            writer.Writer.Write((byte)this.TokenId);
            this.WriteContent(writer);
        }
    }
}
