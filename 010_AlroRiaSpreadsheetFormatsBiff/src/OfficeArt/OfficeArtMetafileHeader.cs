/*
 * Reads and writes the fixed 34-byte header that comes before metafile data: a 4-byte size, a
 * bounds rectangle, a point size, a 4-byte saved size, and two single-byte fields for compression
 * and filter.
 */
using System.Diagnostics.Contracts;
using System.IO;
using AlroRia.Drawing;
using AlroRia.Spreadsheet.Formats.Biff.Records;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    // [MS-OGRAPH] 2.2.39
    internal class OfficeArtMetafileHeader
    {
        private uint cbSize;
        private POINT ptSize;
        private RECT rcBounds;
        private uint cbSave;
        private byte compression;
        private byte filter;

        public void Read( BinaryReader reader )
        {
            ReadWriteChecker.CheckClass( new Action<OfficeArtMetafileHeader, BinaryReader > ( (t, r) => t.Read(r) ), 
                new Action<OfficeArtMetafileHeader, BinaryWriter> ( (t, w) => t.Write(w) ), reader, this);

            // The start position is saved so the number of bytes consumed can be asserted equal to
            // Size. If the rectangle and point reads together did not take 24 bytes, this check
            // would fail.
            long start = reader.BaseStream.Position;
            cbSize = reader.ReadUInt32();
            rcBounds = new RECT(); rcBounds.Read( reader );
            ptSize = new POINT(); ptSize.Read( reader );
            cbSave = reader.ReadUInt32();
            compression = reader.ReadByte();
            filter = reader.ReadByte();
            // The filter byte is expected to be 0xFE both when reading and when writing.
            Contract.Assert( filter == 0xFE );

            Contract.Assert( reader.BaseStream.Position - start == Size );
        }

        public int ByteLength { get { return Size; } }

        public static int Size { get { return 34; } }

        public void Write( BinaryWriter writer )
        {
            // Fields are written in exactly the order Read uses, so reading a header and then
            // writing it gives the same 34 bytes.
            long start = writer.BaseStream.Position;
            writer.Write( cbSize );
            rcBounds.Write( writer );
            ptSize.Write( writer );
            writer.Write( cbSave );
            writer.Write( compression );
            writer.Write( filter );
            Contract.Assert( filter == 0xFE );

            Contract.Assert( writer.BaseStream.Position - start == Size );
        }
    }
}
