/*
 * Handles an array constant inside a formula. The token itself carries 7 bytes that are kept
 * uninterpreted and written back as they came. The constant's values are read and written in a
 * separate pass through ReadAfter and WriteAfter. Values are held as rows of objects (null,
 * double, string, bool or Error), each encoded as a type byte followed by its data. GetExpression
 * turns these rows into constant expressions, row by row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AlroRia.Spreadsheet.Expressions;
using AlroRia.Spreadsheet.Formats.Biff.Records;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    internal class ArrayToken : ComplexFormulaToken
    {
        private readonly AccessorType _type;
        /// <summary>
        /// Opaque 7-byte body of the token; it is only copied by ReadContent and WriteContent,
        /// never interpreted.
        /// </summary>
        private byte[] data = new byte[7];

        /// <summary>
        /// Rows of values, filled either by the values constructor or by ReadAfter.
        /// </summary>
        private List<List<object>> _values;

        public ArrayToken(AccessorType type)
        {
            _type = type;
        }

        public ArrayToken(AccessorType type, IEnumerable<IEnumerable<object>> values) : this(type)
        {
            _values=values.Select(v => v.ToList()).ToList();
        }

        public override FormulaTokenId TokenId
        {
            get
            {
                switch (_type)
                {
                    case AccessorType.Array:
                        return FormulaTokenId.ArrayA;
                    case AccessorType.Reference:
                        return FormulaTokenId.Array;
                    case AccessorType.Value:
                        return FormulaTokenId.ArrayV;
                    default:
                        throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Both counts are stored minus one. A column byte of 2 and a row word of 1 give 3 columns
        /// and 2 rows, read as 6 values row by row.
        /// </summary>
        public override void ReadAfter(BinaryReader reader)
        {
            int cols = reader.ReadByte() + 1;
            int rows = reader.ReadUInt16() + 1;
            
            _values =new List<List<object>>();
            for( int i = 0; i < rows; i++ )
            {
                List<object> srow = new List<object>();
                _values.Add(srow);
                for (int j = 0; j < cols; j++)
                {
                    srow.Add(ReadValue(reader));
                }
            }
        }

        public override void WriteAfter(BinaryWriter writer)
        {
            // The column count is taken from the first row, and every row is written in full, so
            // all rows are expected to hold that many values.
            int rows = _values.Count;
            int cols = 1;
            if (rows > 0) cols = _values[0].Count;

            writer.Write((byte)(cols - 1));
            writer.Write((ushort)(rows - 1));

            foreach (List<object> row in _values)
            {
                foreach (var obj in row) {
                    writeValue(obj, writer);
                }
            }
        }

        public override void WriteContent(FormulaWriteContext context)
        {
            context.Writer.Write(data);
        }

        /// <summary>
        /// Every type except string is followed by exactly 8 bytes. Nil therefore writes a zero
        /// double, and booleans and error codes are widened to 64 bits. Any other value type throws
        /// NotImplementedException.
        /// </summary>
        private static void writeValue(object value, BinaryWriter writer)
        {
            if (value == null)
            {
                writer.Write((byte)ArrayValueType.Nil);
                writer.Write((double)0);
            }
            else if (value is double)
            {
                writer.Write((byte)ArrayValueType.Double);
                writer.Write((double)value);
            }
            else if (value is string)
            {
                writer.Write((byte)ArrayValueType.String);
                XLUnicodeString txt = (string)value;
                txt.Write(writer);
            }
            else if (value is bool)
            {
                writer.Write((byte)ArrayValueType.Boolean);
                if ((bool)value) writer.Write((ulong)1);
                else writer.Write((ulong)0);
            }
            else if (value is Error)
            {
                writer.Write((byte)ArrayValueType.Error);
                ulong val = (ulong)(int)(((Error)value).Type);
                writer.Write(val);
            }
            else throw new NotImplementedException(value.ToString());
        }

        public override ushort GetLength(FormulaReadContextType formulaReadContextType)
        {
            return 7;
        }
        internal override void ReadContent(FormulaReadContext context)
        {
            data = context.ReadBytes(7);
        }

        /// <summary>
        /// Mirrors writeValue. Nil still consumes its 8 data bytes. For errors, only the low 8 bits
        /// of the 64-bit field are kept, so 0x107 becomes 7. An unknown type byte throws
        /// NotSupportedException.
        /// </summary>
        private static object ReadValue(BinaryReader reader)
        {
            var valueType = (ArrayValueType)reader.ReadByte();

            switch (valueType)
            {
                case ArrayValueType.Nil:
                    reader.ReadDouble();
                    return null;
                case ArrayValueType.Double:
                    return reader.ReadDouble();
                case ArrayValueType.String:
                    var text = new XLUnicodeString();
                    text.Read(reader);
                    return (string) text;
                case ArrayValueType.Boolean:
                    return reader.ReadUInt64() != 0;
                case ArrayValueType.Error:
                    var val = reader.ReadUInt64();
                    var errorCode = (int)val;
                    errorCode &= 255;
                    return Errors.GetError((ErrorType) errorCode);
                default:
                    throw new NotSupportedException();
            }
        }

        internal override Expression GetExpression(FormulaEvaluationContext context)
        {
            return new ArrayExpression(getValueExpressions());
        }

        /// <summary>
        /// Built lazily with iterators, so an unsupported value throws only when the sequence is
        /// enumerated.
        /// </summary>
        private IEnumerable<IEnumerable<Expression>> getValueExpressions()
        {
            foreach (List<object> objects in _values)
            {
                yield return getRowValueExpressions(objects);
            }
        }
        private static IEnumerable<Expression> getRowValueExpressions(List<object> objects)
        {
            foreach (object value in objects)
            {
                if (value == null)
                {
                    yield return new MissingExpression();
                }
                else if (value is double)
                {
                    // The text form comes from double.ToString, which formats using the current
                    // culture.
                    yield return new DoubleConstantExpression(value.ToString(), (double)value);
                }
                else if (value is string)
                {
                    yield return new StringConstantExpression(value.ToString());
                }
                else if (value is bool)
                {
                    yield return new BooleanConstantExpression((bool)value);
                }
                else if (value is Error)
                {
                    yield return new ErrorExpression((Error)value);
                }
                else throw new NotSupportedException(value.ToString());
            }
        }
          
        /// <summary>
        /// Type byte that precedes each value in the array data; ReadValue and writeValue share it.
        /// </summary>
        private enum ArrayValueType : byte
        {
            Nil = 0,
            Double = 1,
            String = 2,
            Boolean = 4,
            Error = 16
        }
    }
}
