/*
 * Wraps a BinaryReader for reading tokens. Each method forwards to the reader, so values are
 * little-endian and a read past the end throws EndOfStreamException; ReadBytes instead returns
 * only what is left.
 */
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.Tokens
{
    /// <summary>
    /// Pairs the input reader with the formula context type so tokens can size and read their
    /// content.
    /// </summary>
    internal sealed class FormulaReadContext
    {
        private readonly BinaryReader _reader;
        private readonly FormulaReadContextType _type;

        public FormulaReadContext(BinaryReader reader, FormulaReadContextType type)
        {
            _reader = reader;
            _type = type;
        }

        public BinaryReader Reader { get { return _reader; } }
        public FormulaReadContextType Type { get { return _type; } }
        /// <summary>
        /// Gives direct access to the underlying stream, such as its Position, without going
        /// through the reader.
        /// </summary>
        public Stream BaseStream { get { return _reader.BaseStream; } }

        public byte ReadByte() { return _reader.ReadByte(); }
        public ushort ReadUInt16() { return _reader.ReadUInt16(); }
        public uint ReadUInt32() { return _reader.ReadUInt32(); }
        public int ReadInt32() { return _reader.ReadInt32(); }
        public double ReadDouble() { return _reader.ReadDouble(); }
        public byte[] ReadBytes(int count) { return _reader.ReadBytes(count); }
    }
}
