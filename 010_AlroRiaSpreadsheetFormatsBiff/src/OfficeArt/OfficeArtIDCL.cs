/*
 * Holds one 8-byte entry that pairs a drawing ID with a shape count, and reads or writes it
 * directly on a binary stream.
 */
using System.Diagnostics.Contracts;
using System.IO;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    // [MS-OGRAPH] 2.2.8
    internal class OfficeArtIDCL
    {
        private uint _cspidCur;
        private uint _dgid;

        public OfficeArtIDCL( uint cspidCur, uint dgid )
        {
            _cspidCur = cspidCur;
            _dgid = dgid;
        }

        public OfficeArtIDCL() { }

        public static int ByteLength { get { return 8; } }

        /// <summary>
        /// In the stream the drawing ID comes first, even though the constructor takes the count
        /// first.
        /// </summary>
        public void Read( BinaryReader reader )
        {
            _dgid = reader.ReadUInt32();
            _cspidCur = reader.ReadUInt32();
        }

        public void Write( BinaryWriter writer )
        {
            writer.Write( _dgid );
            writer.Write( _cspidCur );
        }
    }
}
