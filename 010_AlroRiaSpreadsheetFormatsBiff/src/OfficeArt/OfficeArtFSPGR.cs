using System;
using System.Diagnostics.Contracts;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    // [MS-OGRAPH] 2.2.42
    internal class OfficeArtFSPGR : OfficeArtRecord
    {
        // xLeft specifies the x-coordinate of the top-left point of the group’s bounding rectangle in
        // relation to the top-left corner of the screen (pixels).
        private int xLeft;

        // xRight specifies the x-coordinate of the bottom-right point of the group’s bounding rectangle
        // in relation to the top-left corner of the screen (pixels).
        private int xRight;

        // yBottom specifies the y-coordinate of the bottom-right point of the group’s bounding
        // rectangle in relation to the top-left corner of the screen (pixels).
        private int yBottom;

        // yTop specifies the y-coordinate of the top-left point of the group’s bounding rectangle in
        // relation to the top-left corner of the screen (pixels).
        private int yTop;

        public override RecType RecordType
        {
            get { return RecType.OfficeArtFSPGR; }
        }

        /// <summary>
        /// The group rectangle has a fixed 16-byte body with version 1 and instance 0.
        /// </summary>
        protected override void ReadNoHeader( OfficeArtReadContext context )
        {
            Contract.Assert( this.rhrecVer == 1 );
            Contract.Assert( this.rhrecInstance == 0 );
            Contract.Assert( this.rhrecType == RecType.OfficeArtFSPGR );
            Contract.Assert( this.rhrecLen == 16 );
            // Fields are stored in the order left, top, right, bottom, which differs from the
            // order of the field declarations; Write must use the same sequence.
            xLeft = context.ReadInt32();
            yTop = context.ReadInt32();
            xRight = context.ReadInt32();
            yBottom = context.ReadInt32();
        }

        protected override byte Version
        {
            get { return 1; }
        }

        protected override int ByteLength
        {
            get { return 16; }
        }

        /// <summary>
        /// These checks read the header fields seen on input, so they hold only for a record that
        /// was read rather than one built new.
        /// </summary>
        protected override void WriteNoHeader( OfficeArtWriteContext context )
        {
            Contract.Assert( this.rhrecVer == 1 );
            Contract.Assert( this.rhrecInstance == 0 );
            Contract.Assert( this.rhrecType == RecType.OfficeArtFSPGR );
            Contract.Assert( this.rhrecLen == 16 );
            context.Write( xLeft );
            context.Write( yTop );
            context.Write( xRight );
            context.Write( yBottom );
        }

        /// <summary>
        /// The version and length are forced here, because the body size is always 16 regardless of
        /// content.
        /// </summary>
        protected override void PrepareHeader( ref OfficeArtRecordHeader rh )
        {
            rh.recVer = 1;
            rh.recLen = ( uint )ByteLength;
        }
    }
}
