/*
 * Wraps the binary reader used while OfficeArt records are parsed, together with lookup tables of
 * OBJ and TXO records keyed by an integer offset. Records read their fields through the forwarding
 * read methods, check the upcoming header to read optional children, and can reach their enclosing
 * records through the ancestor stack.
 */
using System.Collections.Generic;
using AlroRia.Spreadsheet.Formats.Biff.Records;
using AlroRia.Drawing;
using System.IO;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    /// <summary>
    /// Passed down to OfficeArtRecords as they are deserialized.
    /// </summary>
    internal class OfficeArtReadContext
    {
        public OfficeArtReadContext( System.IO.BinaryReader reader, Dictionary<int, ObjRecord> objRecords, Dictionary<int, TxORecord> txoRecords )
        {
            _reader = reader;
            _txoRecords = txoRecords;
            _objRecords = objRecords;
        }

        /// <summary>
        /// Returns null when the upcoming header's type differs from the requested one. Otherwise
        /// it creates a T and lets it read itself from this context.
        /// </summary>
        public T ReadOptionalRecord<T>( RecType type ) where T : OfficeArtRecord, new()
        {
            if ( OfficeArtRecordHeader.Peek( this ) != type )
                return null;
            T ret = new T();
            ret.Read( this );
            return ret;
        }

        /// <summary>
        /// An unknown offset gives null instead of an exception, because TryGetValue leaves the out
        /// value at its default.
        /// </summary>
        public ObjRecord GetObjRecord( int offset )
        {
            ObjRecord ret;
            _objRecords.TryGetValue( offset, out ret );
            return ret;
        }

        public System.IO.Stream BaseStream { get { return _reader.BaseStream; } }
        public BinaryReader Reader { get { return _reader; } }

        /// <summary>
        /// Nothing in this class pushes or pops the stack; GetParent only looks at the top.
        /// </summary>
        public Stack<OfficeArtRecord> Ancestors { get { return _ancestors; } }

        public byte[] ReadBytes( int count )
        {
            return _reader.ReadBytes( count );
        }

        public int ReadInt32()
        {
            return _reader.ReadInt32();
        }

        public ushort ReadUInt16()
        {
            return _reader.ReadUInt16();
        }

        public short ReadInt16()
        {
            return _reader.ReadInt16();
        }

        public byte ReadByte()
        {
            return _reader.ReadByte();
        }

        public uint ReadUInt32()
        {
            return _reader.ReadUInt32();
        }

        /// <summary>
        /// Returns the innermost enclosing record, or null when the stack is empty at top level.
        /// </summary>
        public OfficeArtRecord GetParent()
        {
            if ( Ancestors.Count == 0 )
                return null;
            return Ancestors.Peek();
        }

        private readonly System.IO.BinaryReader _reader;
        private readonly Stack<OfficeArtRecord> _ancestors = new Stack<OfficeArtRecord>();
        private readonly Dictionary<int, ObjRecord> _objRecords;
        private readonly Dictionary<int, TxORecord> _txoRecords;

        /// <summary>
        /// Like GetObjRecord, an unknown offset gives null.
        /// </summary>
        public TxORecord GetTxoRecord( int offset )
        {
            TxORecord ret;
            _txoRecords.TryGetValue( offset, out ret );
            return ret;
        }
    }
}
