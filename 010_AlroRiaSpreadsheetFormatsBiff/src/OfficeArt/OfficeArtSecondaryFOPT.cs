/*
 * Reads and writes a version-3 record whose body is nothing but a property list, handing both
 * directions to OfficeArtRGFOPTE.
 */
using System;
using System.Diagnostics.Contracts;
using AlroRia.Spreadsheet.Formats.Biff.OfficeArt;
using AlroRia.Spreadsheet.Formats.Biff.Records;
using AlroRia.Drawing;

namespace AlroRia.Spreadsheet.Formats.Biff.OfficeArt
{
    // [MS-OGRAPH] 2.2.41
    internal class OfficeArtSecondaryFOPT : OfficeArtRecord
    {
        // opid specifies the shape properties.
        private OfficeArtRGFOPTE fopt;

        public override RecType RecordType
        {
            get { return RecType.OfficeArtSecondaryFOPT; }
        }

        protected override void ReadNoHeader( OfficeArtReadContext context )
        {
            this.fopt = new OfficeArtRGFOPTE();
            // The header's instance gives the entry count and its length gives the body size, so
            // the property list keeps any leftover bytes.
            this.fopt.Read( context.Reader, ( int )this.rhrecInstance, this.rhrecLen );
        }

        protected override byte Version
        {
            get { return 3; }
        }

        /// <summary>
        /// fopt is only created in ReadNoHeader, so a record has to be read before its length is
        /// asked for.
        /// </summary>
        protected override int ByteLength
        {
            get { return fopt.ByteLength; }
        }

        protected override void WriteNoHeader( OfficeArtWriteContext context )
        {
            fopt.Write( context.Writer );
        }
    }
}
