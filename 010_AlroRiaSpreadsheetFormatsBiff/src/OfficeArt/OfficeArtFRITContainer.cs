using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    // [MS-OGRAPH] 2.2.38
    internal class OfficeArtFRIT
    {
        // fridNew specifies the shape type ID of the shape currently using the metafile. If this value
        // is 0xFFFF, the current shape uses its own BLIP as stored in the OfficeArtFBSE record.
        private ushort fridNew;

        // fridOld specifies the shape type ID of the shape that crashed when last rendering the
        // metafile. If this value is the same as fridNew, either the metafile itself or another shape is
        // the one whose rendering crashed.
        private ushort fridOld;

        /// <summary>
        /// Each entry is two 16-bit shape type ids, so it takes 4 bytes with no header.
        /// </summary>
        public int FullByteLength { get { return 4; } }

        public void Read( BinaryReader reader )
        {
            // The read order must match Write, fridNew before fridOld, to round-trip.
            fridNew = reader.ReadUInt16();
            fridOld = reader.ReadUInt16();
        }

        public void Write( BinaryWriter writer )
        {
            writer.Write( fridNew );
            writer.Write( fridOld );
        }
    }

    // [MS-OGRAPH] 2.2.37
    internal class OfficeArtFRITContainer : OfficeArtRecord
    {
        // rgfrit specifies a container of records that store mappings from shape types to BLIP IDs for
        // which the metafile will not work and vice versa.
        private List<OfficeArtFRIT> rgfrit;

        public override RecType RecordType
        {
            get { return RecType.OfficeArtFRITContainer; }
        }

        /// <summary>
        /// The entry count comes from the header instance field rather than from the length. Each
        /// entry is 4 bytes, so recLen should equal 4 times rhrecInstance.
        /// </summary>
        protected override void ReadNoHeader( OfficeArtReadContext context )
        {
            Contract.Assert( this.rhrecVer == 0 );
            Contract.Assert( this.rhrecType == RecType.OfficeArtFRITContainer );
            Contract.Assert( this.rhrecVer == 0 );
            Contract.Assert( this.rhrecVer == 0 );
            rgfrit = new List<OfficeArtFRIT>();
            // If the instance field is zero, rgfrit is left empty but not null, so ByteLength and
            // Write still work.
            for ( int i = 0; i < rhrecInstance; ++i )
            {
                OfficeArtFRIT elt = new OfficeArtFRIT();
                elt.Read( context.Reader );

                rgfrit.Add( elt );
            }
        }

        protected override byte Version
        {
            get { return 0; }
        }

        protected override int ByteLength
        {
            // The length is 4 bytes per entry. For example, 3 entries give 12.
            get { return rgfrit.Sum( item => item.FullByteLength ); }
        }

        protected override void WriteNoHeader( OfficeArtWriteContext context )
        {
            foreach ( var frit in rgfrit )
                frit.Write( context.Writer );
        }

        /// <summary>
        /// The instance field carries the entry count on write, which mirrors how ReadNoHeader uses
        /// it as the loop bound.
        /// </summary>
        protected override void PrepareHeader( ref OfficeArtRecordHeader rh )
        {
            rh.recInstance = ( ushort )rgfrit.Count;
        }
    }
}
