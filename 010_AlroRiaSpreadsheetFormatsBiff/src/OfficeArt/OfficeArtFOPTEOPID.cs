using System.Diagnostics.Contracts;
using System.IO;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    // [MS-OGRAPH] 2.2.18
    // Properties can be either a "simple" or a "complex" property.  Contained within this
    // struct are the bit flags that describe the property--a simple property has a value as a
    // 4-byte integer stored in the following 4 bytes, and a complex property holds its data in
    // an additional block (specified as a 4-byte length and a given number of bytes).
    // fComplex specifies whether an OfficeArtFOPTE record is read from/written to the block.  I.e.,
    // an OfficeArtFOPTE that has fComplex=true has an OfficeArtFOPTE record read after the last
    // simple property.
    internal struct OfficeArtFOPTEOPID
    {
        // fBid specifies whether or not this is a BLIP identifier; used only for debugging, since
        // this is fully implied by OpId
        public bool fBid;

        // fComplex specifies whether or not the OfficeArtFOPTE record has its property data stored
        // in a complex block (i.e., fSimpleValue is false).
        public bool fComplex;

        // The property identifier; this is really only the 14 bits that specify the id, so the
        // fBid and fComplex bits are not stored in this field, but in the matching bool fields.
        private OpId opid;

        /// <summary>
        /// The identifier is stored as one 16-bit word: 14 bits of id, then the fBid bit 0x4000 and
        /// the fComplex bit 0x8000.
        /// </summary>
        public static int ByteLength { get { return 2; } }

        /// <summary>
        /// fBid is derived from the property id, so callers pass only the id and whether the value
        /// lives in the complex block.
        /// </summary>
        public OfficeArtFOPTEOPID( OpId propertyId, bool isComplex )
        {
            this.opid = propertyId;
            // Only these four ids get the BLIP bit here; any other id is written with fBid clear.
            switch ( propertyId )
            {
                case OpId.Pib:
                case OpId.PibName:
                case OpId.WzName:
                case OpId.WzDescription:
                    fBid = true;
                    break;
                default:
                    fBid = false;
                    break;
            }

            fComplex = isComplex;
        }

        public void Read( BinaryReader reader )
        {
            // The low 14 bits are the id and the top two bits are flags. For example, 0xC104 gives
            // fComplex and fBid set and id 0x0104.
            ushort opidab = reader.ReadUInt16();
            fBid = ( opidab & 0x4000 ) != 0;
            fComplex = ( opidab & 0x8000 ) != 0;
            this.opid = ( OpId )( opidab & 0x3FFF );
            // Rebuilding the word from the parsed fields must give back the bits just read, so a
            // later Write reproduces them exactly.
            Contract.Assert( OpidAb == opidab );
        }

        /// <summary>
        /// This is the inverse of Read: the id is ORed with 0x4000 for fBid and 0x8000 for
        /// fComplex.
        /// </summary>
        public ushort OpidAb
        {
            get
            {
                ushort ret = ( ushort )opid;
                if ( fBid )
                    ret |= 0x4000;
                if ( fComplex )
                    ret |= 0x8000;
                return ret;
            }
        }

        public OpId Opid { get { return opid; } }

        public void Write( System.IO.BinaryWriter writer )
        {
            writer.Write( OpidAb );
        }
    }
}
