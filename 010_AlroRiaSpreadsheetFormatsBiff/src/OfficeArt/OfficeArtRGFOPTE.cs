/*
 * Holds a shape's property entries and serializes them in two passes: first every fixed-size
 * entry, then the complex data blocks of those entries in the same order. Any bytes left in the
 * record after both passes are kept as an opaque array and written back unchanged, so ByteLength
 * and the written size match what was read. The lookup methods scan the list in order and return
 * the value of the first entry with a matching ID, or null when none matches.
 */
using System.Collections.Generic;
using System.IO;
using AlroRia.Drawing;
using AlroRia.Spreadsheet.Formats.Biff.OfficeArt;
using AlroRia.Spreadsheet.Formats.Biff.Records;
using System.Diagnostics;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    internal class OfficeArtRGFOPTE
    {
        /// <summary>
        /// List order sets both the layout of the fixed entries and the order of the complex
        /// blocks.
        /// </summary>
        private readonly List<OfficeArtFOPTE> _rgfopte = new List<OfficeArtFOPTE>();
        /// <summary>
        /// Trailing bytes of the record that no entry used. Null when nothing was read after the
        /// entries.
        /// </summary>
        private byte[] garbage;

        public int ByteLength { get { 
            int ret = _rgfopte.Sum(item => item.ByteLength); 
            if (garbage != null) ret += garbage.Length;
            return ret;
            } }

        public ushort Count { get { return ( ushort )_rgfopte.Count; } }

        /// <summary>
        /// count is the number of entries and byteLength is the whole body length. The two loops
        /// must stay separate because the complex parts come only after all the fixed parts.
        /// </summary>
        public void Read( BinaryReader reader, int count, uint byteLength )
        {
            long start = reader.BaseStream.Position;
            for ( int i = 0; i < count; i++ )
            {
                OfficeArtFOPTE curOpt = new OfficeArtFOPTE();
                curOpt.Read( reader );
                _rgfopte.Add( curOpt );
            }

            foreach ( OfficeArtFOPTE curOpt in _rgfopte )
            {
                curOpt.ReadComplexPart( reader );
            }

            // Leftover bytes equal the declared length minus the bytes consumed; for example,
            // byteLength 40 with 36 bytes consumed leaves 4. A negative result reads nothing and
            // leaves garbage null. Otherwise the count is capped at what remains in a seekable
            // stream and at int.MaxValue, because ReadBytes takes an int.
            long garbageSize = byteLength - ( reader.BaseStream.Position - start );
            if (garbageSize >= 0)
            {
                if (reader.BaseStream.CanSeek)
                    garbageSize = System.Math.Min(garbageSize, reader.BaseStream.Length - reader.BaseStream.Position);
                garbageSize = System.Math.Min(garbageSize, (long)int.MaxValue);
                garbage = reader.ReadBytes((int)garbageSize);
            }
            System.Diagnostics.Contracts.Contract.Assert(reader.BaseStream.Position - start == byteLength);
        }

        public void Write( BinaryWriter writer )
        {
            foreach ( OfficeArtFOPTE curOpt in _rgfopte )
                curOpt.Write( writer );
            foreach ( OfficeArtFOPTE curOpt in _rgfopte )
                curOpt.WriteComplexPart( writer );
            if (garbage != null) writer.Write(garbage);
        }

        private void Read( BinaryReader reader, OfficeArtRecordHeader rh )
        {
            Read( reader, ( int )rh.recInstance, rh.recLen );
        }

        private void Trace()
        {
            foreach ( OfficeArtFOPTE curOpt in _rgfopte )
                Debug.WriteLine( curOpt.OpId + " " + curOpt.GetValue() );
        }

        /// <summary>
        /// Returns null when the ID is absent. If the ID appears more than once, the first entry
        /// wins.
        /// </summary>
        public int? GetOptionalIntegerProperty( OpId id )
        {
            foreach ( OfficeArtFOPTE opt in _rgfopte )
                if ( opt.OpId == id )
                    return opt.GetIntValue();
            return default(int?);
        }

        public void AddProperty( OfficeArtFOPTE property )
        {
            _rgfopte.Add( property );
        }

        public string GetOptionalStringProperty( OpId id )
        {
            foreach ( OfficeArtFOPTE opt in _rgfopte )
                if ( opt.OpId == id )
                    return opt.GetStringValue();
            return default(string);
        }

        public object GetOptionalProperty( OpId id )
        {
            foreach ( OfficeArtFOPTE opt in _rgfopte )
                if ( opt.OpId == id )
                    return opt.GetValue();
            return null;
        }
    }
}
