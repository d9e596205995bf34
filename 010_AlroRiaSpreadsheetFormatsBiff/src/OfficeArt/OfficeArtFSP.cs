/*
 * Reads and writes a shape record that holds a 32-bit shape ID followed by a 32-bit word of shape
 * flags. On read the flags are split into separate bools, and on write Al packs them again, so
 * both directions rely on the same bit layout. The shape type is not kept in the body. A flag bit
 * records whether a type is present, and the type itself travels in the header's instance field:
 * it is taken from rhrecInstance on read and put there by PrepareHeader before writing.
 */
using System;
using System.Diagnostics.Contracts;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    // [MS-OGRAPH] 2.2.43
    internal class OfficeArtFSP : OfficeArtRecord
    {
        /// <summary>
        /// Each bool stands for one bit of the flag word. Al and ReadNoHeader each fix which bit
        /// that is, so a new flag has to be added to both.
        /// </summary>
        private bool _fBackground;
        private bool _fChild;
        private bool _fConnector;
        private bool _fDeleted;
        private bool _fFlipH;
        private bool _fFlipV;
        private bool _fGroup;
        private bool _fHaveAnchor;
        private bool _fHaveMaster;
        private bool _fOleShape;
        private bool _fPatriarch;

        // spid specifies the ID of the shape. The shape ID MUST NOT be 0. The drawing this shape
        // belongs to specifies the maximum shape ID used so far.
        private uint _spid;

        /// <summary>
        /// Null when the shape has no type. This value sets bit 0x800 of the flag word and decides
        /// whether the header's instance carries a type.
        /// </summary>
        private MSOSPT? _spt;

        public MSOSPT? ShapeType { get { return _spt; } set { _spt = value; } }

        /// <summary>
        /// All flags start false and the shape type starts null until they are set through the
        /// properties.
        /// </summary>
        public OfficeArtFSP( uint spid ) { _spid = spid; }

        public OfficeArtFSP()
        {
        }

        public override RecType RecordType
        {
            get { return RecType.OfficeArtFSP; }
        }

        /// <summary>
        /// Packs the flags into the stored word, from bit 0 for group up to bit 10 for background,
        /// with bit 11 set when a shape type is present. For example, a group patriarch with an
        /// anchor gives 0x1 | 0x4 | 0x200 = 0x205.
        /// </summary>
        protected uint Al
        {
            get
            {
                uint ret = (uint)0;
                if ( FGroup ) ret |= 0x00000001;
                if ( _fChild ) ret |= 0x00000002;
                if ( FPatriarch ) ret |= 0x00000004;
                if ( _fDeleted ) ret |= 0x00000008;
                if ( _fOleShape ) ret |= 0x00000010;
                if ( _fHaveMaster ) ret |= 0x00000020;
                if ( _fFlipH ) ret |= 0x00000040;
                if ( _fFlipV ) ret |= 0x00000080;
                if ( _fConnector ) ret |= 0x00000100;
                if ( FHaveAnchor ) ret |= 0x00000200;
                if ( _fBackground ) ret |= 0x00000400;
                if ( _spt.HasValue ) ret |= 0x00000800;
                return ret;
            }
        }

        protected override byte Version
        {
            get { return 2; }
        }

        /// <summary>
        /// Four bytes of shape ID followed by four bytes of flags.
        /// </summary>
        protected override int ByteLength
        {
            get { return 8; }
        }

        public uint SpId { get { return _spid; } }

        public bool FPatriarch { get { return _fPatriarch; } set { _fPatriarch = value; } }

        public bool FGroup { get { return _fGroup; } set { _fGroup = value; } }

        public bool FHaveAnchor { get { return _fHaveAnchor; } set { _fHaveAnchor = value; } }

        protected override void ReadNoHeader( OfficeArtReadContext context )
        {
            this._spid = context.ReadUInt32();
            // The read order matches WriteNoHeader: the ID comes first, then the flag word.
            uint al = context.ReadUInt32();
            FGroup = ( al & 0x00000001 ) != 0;
            _fChild = ( al & 0x00000002 ) != 0;
            FPatriarch = ( al & 0x00000004 ) != 0;
            _fDeleted = ( al & 0x00000008 ) != 0;
            _fOleShape = ( al & 0x00000010 ) != 0;
            _fHaveMaster = ( al & 0x00000020 ) != 0;
            _fFlipH = ( al & 0x00000040 ) != 0;
            _fFlipV = ( al & 0x00000080 ) != 0;
            _fConnector = ( al & 0x00000100 ) != 0;
            FHaveAnchor = ( al & 0x00000200 ) != 0;
            _fBackground = ( al & 0x00000400 ) != 0;
            // The type value comes from the header's instance field, not from the body.
            bool shapeTypeSpecified = ( al & 0x00000800 ) != 0;
            ShapeType = shapeTypeSpecified ? ( MSOSPT? )this.rhrecInstance : null;

            // Packing the unpacked flags again must give back the word just read. Any set bit
            // outside the twelve known ones makes this assertion fail.
            Contract.Assert( this.Al == al );
        }

        protected override void WriteNoHeader( OfficeArtWriteContext context )
        {
            context.Write( this._spid );
            context.Write( this.Al );
        }

        protected override void PrepareHeader( ref OfficeArtRecordHeader rh )
        {
            // Without a shape type, the instance field stays as it was passed in.
            if ( ShapeType.HasValue ) rh.recInstance = ( ushort )ShapeType.Value;

            base.PrepareHeader( ref rh );
        }

        /// <summary>
        /// Asserts that the sibling records agree with the flags: a client anchor exists exactly
        /// when FHaveAnchor is set, and a property table exists exactly when a shape type is set.
        /// </summary>
        public void CheckCompatible( OfficeArtClientAnchorSheet clientAnchor, OfficeArtClientTextbox clientTextbox, OfficeArtFOPT shapes )
        {
            Contract.Assert( ( clientAnchor != null ) == FHaveAnchor );
            Contract.Assert( ( shapes != null ) == ShapeType.HasValue );
        }
    }
}
