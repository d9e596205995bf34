using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.IO;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    // [MS-OGRAPH] 2.2.52
    internal class OfficeArtSolverContainer : OfficeArtRecord
    {
        private List<OfficeArtSolverContainerFileBlock> rgfb = new List<OfficeArtSolverContainerFileBlock>();

        public override RecType RecordType
        {
            get { return RecType.OfficeArtSolverContainer; }
        }

        /// <summary>
        /// As in the FRIT container, rhrecInstance gives the number of file blocks that follow.
        /// </summary>
        protected override void ReadNoHeader( OfficeArtReadContext context )
        {
            Contract.Assert( this.rhrecVer == 0xF );
            Contract.Assert( this.rhrecType == RecType.OfficeArtSolverContainer );
            Contract.Assert( this.rhrecVer == 0xF );
            for ( int i = 0; i < rhrecInstance; ++i )
            {
                OfficeArtSolverContainerFileBlock elt = OfficeArtSolverContainerFileBlock.Read( context.Reader );

                rgfb.Add( elt );
            }
        }

        protected override byte Version
        {
            get { return 0xF; }
        }

        protected override int ByteLength
        {
            get { return rgfb.Sum( item => item.ByteLength ); }
        }

        protected override void WriteNoHeader( OfficeArtWriteContext context )
        {
            Contract.Assert( this.rhrecVer == 0xF );
            Contract.Assert( this.rhrecType == RecType.OfficeArtSolverContainer );
            Contract.Assert( this.rhrecVer == 0xF );
            foreach ( OfficeArtSolverContainerFileBlock block in rgfb )
                block.Write( context.Writer );
        }

        /// <summary>
        /// The count goes into recInstance and the summed block lengths into recLen, so the header
        /// always matches the blocks present.
        /// </summary>
        protected override void PrepareHeader( ref OfficeArtRecordHeader rh )
        {
            rh.recVer = 0xF;
            rh.recInstance = ( ushort )rgfb.Count;
            rh.recLen = ( uint )ByteLength;
        }
    }

    // [MS-OGRAPH] 2.2.56
    internal class OfficeArtFCalloutRule : OfficeArtSolverContainerFileBlock
    {
        // ruid specifies the record ID of the file block
        private uint ruid;

        // spid specifies the shape identifier for this callout rule
        private uint spid;


        public OfficeArtFCalloutRule(OfficeArtRecordHeader header) : base( header ) { }

        /// <summary>
        /// The callout rule body is ruid followed by spid, two 32-bit values.
        /// </summary>
        protected override void ReadNoHeader( System.IO.BinaryReader reader )
        {
            ruid = reader.ReadUInt32();
            spid = reader.ReadUInt32();
        }
    }

    // [MS-OGRAPH] 2.2.54
    internal class OfficeArtFArcRule : OfficeArtSolverContainerFileBlock
    {
        // ruid specifies the record ID of the file block
        private uint ruid;

        // spid specifies the identifier for this arc rule
        private uint spid;


        public OfficeArtFArcRule(OfficeArtRecordHeader header) : base( header ) { }

        /// <summary>
        /// The arc rule body has the same layout as the callout rule: ruid, then spid.
        /// </summary>
        protected override void ReadNoHeader( System.IO.BinaryReader reader )
        {
            ruid = reader.ReadUInt32();
            spid = reader.ReadUInt32();
        }
    }


    // [MS-OGRAPH] 2.2.55
    internal class OfficeArtFConnectorRule : OfficeArtSolverContainerFileBlock
    {
        // ruid specifies the record ID of the file block
        private uint ruid;

        // spidA specifies which shape is connected to the first endpoint of the connector.
        // If spidA is 0x00000000, the first connector endpoint is not connected to any shape.
        private uint spidA;

        // spidB specifies whether which shape is connected to the second end point of the connector.
        // If spidB is 0x00000000, the second connector endpoint is not connected to any shape (a
        // position is stored in OfficeArtFOPT.
        private uint spidB;

        // spidC specifies which can connect which is used as connect point for edge C of the
        // connector rule. (This value is used, for example, in external rule specification of OfficeArt flowchart shapes.)
        private uint spidC;

        // cptiA specifies which connect point of the preceding shape is connected to the connector. The MSOCPI enumeration
        // specifies allowable values for this field. If spidA is 0x00000000, the value of this field is undefined and MUST be ignored.
        private uint cptiA;

        // cptiB specifies which connect point of the succeeding shape is connected to the connector. The MSOCPI enumeration
        // specifies allowable values for this field.If spidB is 0x00000000, the value of this field is undefined and MUST be ignored.
        private uint cptiB;

        public OfficeArtFConnectorRule(OfficeArtRecordHeader header) : base( header ) { }

        /// <summary>
        /// The connector rule body is six 32-bit values in this order. The cpti fields are read
        /// even when the matching spid is 0.
        /// </summary>
        protected override void ReadNoHeader( System.IO.BinaryReader reader )
        {
            ruid = reader.ReadUInt32();
            spidA = reader.ReadUInt32();
            spidB = reader.ReadUInt32();
            spidC = reader.ReadUInt32();
            cptiA = reader.ReadUInt32();
            cptiB = reader.ReadUInt32();
        }
    }
}
